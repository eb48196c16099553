using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// Reads a localized string by key from an assembly's strings resource (<c>&lt;AssemblyName&gt;.Strings</c>),
    /// falling back to the given default when the resource or the key is missing.
    /// </summary>
    public static class Localization
    {
        /// <summary>
        /// Two-letter code of the user interface language, e.g. "en".
        /// </summary>
        public static string Language
        {
            get => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            set => CultureInfo.CurrentUICulture = new CultureInfo(value);
        }

        /// <summary>
        /// In debug mode every lookup gives its key, so the keys can be seen on the screens.
        /// </summary>
        public static bool DebugMode { get; set; }

        /// <summary>
        /// Looks the key up in the strings resource of the given assembly. The text is formatted with
        /// <paramref name="args"/> when they are given; a missing key gives the default, or the key itself
        /// when <paramref name="keyAsDefault"/> is set and the default is empty.
        /// </summary>
        public static string GetString(Assembly assembly, string mlCode, string defaultValue, object[] args = null, bool keyAsDefault = false, bool ignoreCase = false)
        {
            if (DebugMode)
            {
                return mlCode;
            }
            string text = null;
            try
            {
                var manager = new ResourceManager(assembly.GetName().Name + ".Strings", assembly) { IgnoreCase = ignoreCase };
                text = manager.GetString(mlCode, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
            }
            if (text == null)
            {
                text = keyAsDefault && string.IsNullOrEmpty(defaultValue) ? mlCode : defaultValue;
            }
            return args == null || text == null ? text : string.Format(text, args);
        }

        /// <summary>
        /// Looks the key up in the calling assembly's strings resource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue) => GetString(Assembly.GetCallingAssembly(), mlCode, defaultValue);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode) => GetString(Assembly.GetCallingAssembly(), mlCode, "");

        /// <summary>
        /// Sets the text of the container and of every control below it to the string stored under the
        /// control's name in the calling assembly; a control whose name has no string keeps its text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetControlsText(Control container) => SetControlsText(Assembly.GetCallingAssembly(), container);

        private static void SetControlsText(Assembly assembly, Control control)
        {
            if (!string.IsNullOrEmpty(control.Name))
            {
                control.Text = GetString(assembly, control.Name, control.Text);
            }
            foreach (Control child in control.Controls)
            {
                SetControlsText(assembly, child);
            }
        }
    }
}

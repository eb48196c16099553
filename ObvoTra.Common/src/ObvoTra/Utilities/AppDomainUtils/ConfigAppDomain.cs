using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace ObvoTra.Utilities.AppDomainUtils
{
    /// <summary>
    /// Settings of the running add-in that its windows share: its name as message box caption and its
    /// help page.
    /// </summary>
    public static class ConfigAppDomain
    {
        private static string _componentName = "";
        private static string _helpUrl = "";
        private static string _componentLibraryPath = "";
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// The language of the user's system, or the default when the system gives none.
        /// </summary>
        public static string GetDesiredLanguage(string defaultLanguage)
        {
            string language = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
            return string.IsNullOrEmpty(language) || language == CultureInfo.InvariantCulture.TwoLetterISOLanguageName ? defaultLanguage : language;
        }

        public static void SetComponentLibaryPath(string componentLibraryPath)
        {
            _componentLibraryPath = componentLibraryPath;
        }

        public static void SetValue(string key, string value)
        {
            Values[key] = value;
        }
        private static string _componentDisplayName = "";

        public static void InitAppDomain(string language, string product, string subProduct, string helpUrl, string componentDisplayName)
        {
            _helpUrl = helpUrl;
            _componentDisplayName = componentDisplayName;
        }

        /// <summary>
        /// The add-in's name as the user sees it: undo entries and captions.
        /// </summary>
        public static string GetComponentDisplayName() => _componentDisplayName;

        public static void SetComponentName(string componentName)
        {
            _componentName = componentName;
        }

        public static string GetComponentName() => _componentName;

        /// <summary>
        /// Opens the help page in the browser; nothing when no page is set.
        /// </summary>
        public static void ShowHelp()
        {
            if (!string.IsNullOrEmpty(_helpUrl))
            {
                Process.Start(_helpUrl);
            }
        }
    }
}

using System.Runtime.CompilerServices;
using Ac.Mui;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Texts of the framing tools, read from this assembly's strings.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) => Localization.GetString(key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) => Localization.GetString(key, defaultValue);
    }
}

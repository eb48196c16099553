using Ac.Mui;

namespace ObvoTra.Revit.Extentions.Utilities
{
    public static class TranslationUtilities
    {
        /// <summary>
        /// The localized text for the key, or the default when there is none.
        /// </summary>
        public static string GetText(string key, string defaultValue) => Localization.GetString(key, defaultValue);
    }
}

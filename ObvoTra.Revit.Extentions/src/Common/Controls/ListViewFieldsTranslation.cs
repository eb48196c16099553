/*
 * Maps group names to localized labels when the language is not English.
 */
namespace ObvoTra.Revit.Extentions.Common.Controls
{
    using Ac.Mui;

    public class ListViewFieldsTranslation
    {
        public static string TranslateGroupField(string value)
        {
            // With the language set to "en", every name comes back unchanged, so no label lookup
            // happens.
            if (Localization.Language == "en")
            {
                return value;
            }
            // Only these three exact, case-sensitive names are looked up.
            if (value == "Identity Data")
            {
                return Localization.GetString("labelIdentityData", "Identity Data.");
            }
            if (value == "Other")
            {
                return Localization.GetString("labelOther", "Other.");
            }
            if (value == "Graphics")
            {
                return Localization.GetString("labelGraphics", "Graphics.");
            }
            // Any other name, including null, is returned as it came in.
            return value;
        }
    }
}

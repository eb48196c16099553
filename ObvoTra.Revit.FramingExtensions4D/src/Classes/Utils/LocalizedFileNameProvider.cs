using Ac.Mui;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    public static class LocalizedFileNameProvider
    {
        /// <summary>
        /// The picture's name for the user's language: the "_X" token before the extension becomes the
        /// language code, e.g. "Tab_2D_X.png" gives "Tab_2D_EN.png".
        /// </summary>
        public static string GetLocalizedFileName(string fileName)
        {
            return fileName.Replace("_X.", "_" + Localization.Language.ToUpperInvariant() + ".");
        }
    }
}

using System.Runtime.CompilerServices;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes.Utils
{
    /// <summary>
    /// The framing texts for the part configuration's files, where "Classes" names this folder's
    /// namespace: forwards to the framing texts.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) =>
            FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString(key, defaultValue);
    }
}

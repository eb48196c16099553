using System.Runtime.CompilerServices;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The texts of this assembly for the part configuration's view models, where "Localization"
    /// would also name WPF's class: forwards to Ac.Mui.
    /// </summary>
    public static class Localization
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) => Ac.Mui.Localization.GetString(key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) => Ac.Mui.Localization.GetString(key, defaultValue);
    }
}

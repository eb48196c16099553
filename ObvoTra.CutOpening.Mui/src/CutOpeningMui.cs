/*
 * Looks up a localized string by code, passing this assembly and a default value to
 * Localization.GetString.
 */
using Ac.Mui;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ObvoTra.CutOpening.Mui
{
    public static class CutOpeningMui
    {
        /// <summary>
        /// Not inlined, so GetExecutingAssembly names this assembly rather than a caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue = "") => Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue);
    }

    public class CutOpeningMuiHack
    {
    }
}

using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    /// <summary>
    /// The thread's culture: back to the one it had when the add-in first ran, or with English decimal numbers.
    /// </summary>
    public static class Culture
    {
        private static readonly CultureInfo Original = Thread.CurrentThread.CurrentCulture;

        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = Original;
        }

        /// <summary>
        /// Numbers are read and written with "." as decimal and "," as group separator.
        /// </summary>
        public static void SetEnglishDecimalNumberFormat()
        {
            var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.NumberGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}

using System;
using System.Linq;

namespace ObvoTra.Revit.Extentions.Utilities
{
    public static class FileNameUtils
    {
        /// <summary>
        /// Characters a Windows file name cannot hold.
        /// </summary>
        private static readonly char[] InvalidChars = "\"<>|:*?\\/".ToCharArray();

        /// <summary>
        /// Names Windows keeps for devices.
        /// </summary>
        private static readonly string[] ReservedNames =
        {
            "CON", "PRN", "AUX", "NUL", "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "COM7", "COM8", "COM9",
            "LPT1", "LPT2", "LPT3", "LPT4", "LPT5", "LPT6", "LPT7", "LPT8", "LPT9"
        };

        /// <summary>
        /// True when the text can be a Windows file name: no invalid or control characters, not a device
        /// name, not ending in a dot or space. A blank name is valid only when allowEmpty is set.
        /// </summary>
        public static bool IsFileNameValid(string fileName, bool allowEmpty)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return allowEmpty;
            }
            if (fileName.IndexOfAny(InvalidChars) >= 0 || fileName.Any(char.IsControl))
            {
                return false;
            }
            if (fileName.EndsWith(".") || fileName.EndsWith(" "))
            {
                return false;
            }
            var baseName = fileName.Split('.')[0].Trim();
            return !ReservedNames.Contains(baseName, StringComparer.OrdinalIgnoreCase);
        }
    }
}

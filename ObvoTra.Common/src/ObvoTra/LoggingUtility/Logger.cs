using System;
using System.IO;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.LoggingUtility
{
    /// <summary>
    /// Appends lines to the suite's log file in its data folder.
    /// </summary>
    public static class Logger
    {
        private static string LogFilePath => Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), "ObvoTra.log");

        public static void WriteLine(string message)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
            File.AppendAllText(LogFilePath, DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
        }

        public static void WriteLine(string message, Exception ex) => WriteLine(message + ": " + ex);
    }
}

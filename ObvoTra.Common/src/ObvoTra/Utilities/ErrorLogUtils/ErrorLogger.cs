using System;
using ObvoTra.LoggingUtility;

namespace ObvoTra.Utilities.ErrorLogUtils
{
    /// <summary>
    /// Writes errors that the tools swallow to the suite's log file.
    /// </summary>
    public static class ErrorLogger
    {
        public static void LogError(Exception exception) => Logger.WriteLine("Error", exception);
    }
}

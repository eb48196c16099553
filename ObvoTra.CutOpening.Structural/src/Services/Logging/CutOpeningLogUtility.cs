using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.LoggingUtility;

namespace ObvoTra.CutOpening.Structural.Services.Logging
{
    /// <summary>
    /// Logs why a cutting element gets no opening.
    /// </summary>
    public static class CutOpeningLogUtility
    {
        public static void WriteLineIfNeeded(ExcludeReason reason, Element element)
        {
            if (reason != ExcludeReason.NotExcluded)
            {
                Logger.WriteLine($"Element {element?.Id} excluded by the configuration: {reason}");
            }
        }

        public static void WriteLineIfNeededForNotSupportedElementByConfiguration(ExcludeReason reason, Element element)
        {
            if (reason != ExcludeReason.NotExcluded)
            {
                Logger.WriteLine($"Element {element?.Id} ({element?.Category?.Name}) is not supported by the configuration: {reason}");
            }
        }
    }
}

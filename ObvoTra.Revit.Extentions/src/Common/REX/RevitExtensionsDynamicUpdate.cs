using Autodesk.Revit.DB;

namespace ObvoTra.Revit.Extentions.Common.REX
{
    /// <summary>
    /// Revit Extensions' dynamic updater, which would rework elements while a command changes the document.
    /// </summary>
    public static class RevitExtensionsDynamicUpdate
    {
        /// <summary>
        /// The suite registers no such updater in the document, so there is none to switch off.
        /// </summary>
        public static void TurnOffRevitExtensionsDynamicUpdate(Document document)
        {
        }
    }
}

using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils
{
    public static class DocumentRefreshUtils
    {
        /// <summary>
        /// Brings the document's geometry up to date after changes.
        /// </summary>
        public static void RegenerateDocument(Document document) => document.Regenerate();
    }
}

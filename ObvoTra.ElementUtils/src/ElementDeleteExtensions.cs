using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils
{
    public static class ElementDeleteExtensions
    {
        /// <summary>
        /// Deletes the element from its document in the open transaction; nothing for null or an element
        /// already deleted.
        /// </summary>
        public static void DeleteElement(this Element element)
        {
            if (element != null && element.IsValidObject)
            {
                element.Document.Delete(element.Id);
            }
        }
    }
}

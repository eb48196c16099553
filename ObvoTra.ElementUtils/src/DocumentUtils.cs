using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils
{
    public static class DocumentUtils
    {
        /// <summary>
        /// Deletes the elements from the document, in the transaction the caller has started.
        /// </summary>
        public static void DeleteElements(List<Element> elements, Document document)
        {
            document.Delete(elements.Select(x => x.Id).ToList());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils
{
    public static class CollectorUtils
    {
        /// <summary>
        /// Every element of the document whose class is the given type.
        /// </summary>
        public static List<Element> GetElementsOfCategoryClass(Document doc, Type type)
        {
            return new FilteredElementCollector(doc).OfClass(type).ToElements().ToList();
        }

        /// <summary>
        /// The element with that id, or null when the id does not resolve.
        /// </summary>
        public static Element GetElement(Document doc, long id) => doc.GetElement(new ElementId(id));
    }
}

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.ElementExtentions
{
    /// <summary>
    /// One grid row: the element in the model (null when it is not there), the object of the add-in's
    /// model that the row stands for, and the data the row belongs to (for openings, its element pair).
    /// </summary>
    public class ElementInfoCS
    {
        public Element Element { get; set; }
        public object InterferenceElement { get; set; }
        public object AdditionalData { get; set; }

        /// <summary>
        /// One row per element; the elements of linked models (of another document than doc) are kept only
        /// when includeLinkedElements is set.
        /// </summary>
        public static List<ElementInfoCS> ConvertElementsToElementInfoCSList(Document doc, IList<Element> elements, bool includeLinkedElements)
        {
            return elements.Where(e => includeLinkedElements || e.Document == doc)
                .Select(e => new ElementInfoCS { Element = e, InterferenceElement = e })
                .ToList();
        }
    }
}

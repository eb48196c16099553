using System.Collections.Generic;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// Finds the model elements of pairs known by their stored ids.
    /// </summary>
    public class BimParser
    {
        private readonly DocumentContainer _docH;

        public BimParser(DocumentContainer docH)
        {
            _docH = docH;
        }

        /// <summary>
        /// Sets each pair's cutting element, host and opening to the document's element of that id, or
        /// null when the document has none.
        /// </summary>
        public void CollectElementsForElementPairs(List<ElementPair> pairs)
        {
            Document doc = _docH.CurrentProjectDocument;
            foreach (var pair in pairs)
            {
                pair.CuttingElement.oElement = doc.GetElement(new ElementId(pair.CuttingElement.Id));
                pair.HostElement.oElement = doc.GetElement(new ElementId(pair.HostElement.Id));
                pair.oElement = pair.OpeningId == 0 ? null : doc.GetElement(new ElementId(pair.OpeningId));
            }
        }
    }
}

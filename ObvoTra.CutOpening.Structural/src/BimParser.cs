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
        /// null when the document has none; joined pairs' sub-pairs get their cutting element and host.
        /// </summary>
        public void CollectElementsForElementPairs(List<ElementPair> pairs)
        {
            Document doc = _docH.CurrentProjectDocument;
            foreach (var pair in pairs)
            {
                pair.CuttingElement.oElement = doc.GetElement(new ElementId(pair.CuttingElement.Id));
                pair.HostElement.oElement = doc.GetElement(new ElementId(pair.HostElement.Id));
                pair.oElement = pair.OpeningId == 0 ? null : doc.GetElement(new ElementId(pair.OpeningId));
                foreach (var subPair in pair.SubElementPairs)
                {
                    subPair.CuttingElement.oElement = doc.GetElement(new ElementId(subPair.CuttingElement.Id));
                    subPair.HostElement.oElement = doc.GetElement(new ElementId(subPair.HostElement.Id));
                }
            }
        }

        /// <summary>
        /// The line in the coordinates of the pair's host: a linked host's document is placed by its link,
        /// so the line is moved back by that placement.
        /// </summary>
        public Curve TransformPairLcFunc(ElementPair pair, Line line)
        {
            var docInfo = pair.HostElement?.DocInfo;
            if (docInfo?.LinkTransform == null)
            {
                return line;
            }
            XYZ offset = docInfo.OfPointInMainDocument(XYZ.Zero);
            return Line.CreateBound(line.GetEndPoint(0) - offset, line.GetEndPoint(1) - offset);
        }
    }
}

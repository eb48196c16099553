using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.CutOpening.Structural.DampersUtils
{
    /// <summary>
    /// The element types a damper can be inserted in: basic wall types and floor types.
    /// </summary>
    public static class ElementTypeCollector
    {
        /// <summary>
        /// The hosting types of the document and of each loaded linked model, the document's first.
        /// </summary>
        public static IList<Element> GetValidHostingElementTypesFromAllDocuments(Document doc)
        {
            var documents = new List<Document> { doc };
            documents.AddRange(new FilteredElementCollector(doc).OfClass(typeof(RevitLinkInstance)).ToElements()
                .Select(link => ((RevitLinkInstance)link).GetLinkDocument())
                .Where(linkDoc => linkDoc != null));
            return documents.SelectMany(GetValidHostingElementTypes).ToList();
        }

        private static IEnumerable<Element> GetValidHostingElementTypes(Document doc)
        {
            var wallTypes = new FilteredElementCollector(doc).OfClass(typeof(WallType)).ToElements()
                .Where(type => ((WallType)type).Kind == WallKind.Basic);
            return wallTypes.Concat(new FilteredElementCollector(doc).OfClass(typeof(FloorType)).ToElements());
        }
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural.Models.Pair
{
    public static class ElementPairUtils
    {
        /// <summary>
        /// The grid rows of the pairs: for each pair one for its cutting element, one for its host and,
        /// when it has one, one for its opening; elements not resolved yet are looked up in the document.
        /// </summary>
        public static List<ElementInfoCS> ConvertElementPairsToElementInfoCSList(this List<ElementPair> pairs, Document doc)
        {
            var infos = new List<ElementInfoCS>();
            foreach (var pair in pairs)
            {
                infos.Add(new ElementInfoCS
                {
                    Element = pair.CuttingElement.oElement ?? doc.GetElement(new ElementId(pair.CuttingElement.Id)),
                    InterferenceElement = pair.CuttingElement,
                    AdditionalData = pair
                });
                infos.Add(new ElementInfoCS
                {
                    Element = pair.HostElement.oElement ?? doc.GetElement(new ElementId(pair.HostElement.Id)),
                    InterferenceElement = pair.HostElement,
                    AdditionalData = pair
                });
                if (pair.oElement != null)
                {
                    infos.Add(new ElementInfoCS { Element = pair.oElement, InterferenceElement = pair.oElement, AdditionalData = pair });
                }
            }
            return infos;
        }
    }
}

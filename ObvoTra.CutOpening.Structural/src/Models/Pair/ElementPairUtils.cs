using System.Collections.Generic;
using System.Linq;
using ObvoTra.CutOpening.Domain.Enums;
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
    
        /// <summary>
        /// After a commit: the pairs whose opening is still in the document. An opening that is gone is
        /// dropped from its pair; with keepDeleted, pairs in state Delete stay in the list without it, so
        /// that their removal can be stored.
        /// </summary>
        public static List<ElementPair> CheckPairsForInvalidAfterTransactionCommit(List<ElementPair> pairs, bool keepDeleted)
        {
            var valid = new List<ElementPair>();
            foreach (var pair in pairs ?? new List<ElementPair>())
            {
                if (pair.oElement != null && !pair.oElement.IsValidObject)
                {
                    pair.oElement = null;
                }
                if (pair.oElement != null || (keepDeleted && pair.PairStateType == ElementChangeType.Delete))
                {
                    valid.Add(pair);
                }
            }
            return valid;
        }

        /// <summary>
        /// The list with the pairs merged in by PairGuid: a pair replaces the one of its GUID, pairs in
        /// state Delete and the pairs joined into a given pair leave it, new ones are added.
        /// </summary>
        public static List<ElementPair> MergePairs(List<ElementPair> existing, List<ElementPair> pairs)
        {
            var guids = new HashSet<string>(pairs.Select(x => x.PairGuid)
                .Concat(pairs.SelectMany(x => x.SubElementPairs ?? new List<ElementPair>()).Select(x => x.PairGuid)));
            var merged = existing.Where(x => !guids.Contains(x.PairGuid)).ToList();
            merged.AddRange(pairs.Where(x => x.PairStateType != ElementChangeType.Delete));
            return merged;
        }
    }
}

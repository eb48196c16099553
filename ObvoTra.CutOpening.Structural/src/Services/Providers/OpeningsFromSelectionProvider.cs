using System.Collections.Generic;
using System.Linq;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.Services.Providers
{
    /// <summary>
    /// The stored pairs whose openings the user has selected in Revit, with their elements found.
    /// </summary>
    public class OpeningsFromSelectionProvider
    {
        private readonly List<ElementPair> _pairs;
        private readonly CoBimCoreManager _coCore;

        public OpeningsFromSelectionProvider(List<ElementPair> pairs, CoBimCoreManager coCore)
        {
            _pairs = pairs;
            _coCore = coCore;
        }

        public List<ElementPair> Provide()
        {
            var selected = _coCore.DocH.ActiveUiDocument.Selection.GetElementIds();
            _coCore.BimParser.CollectElementsForElementPairs(_pairs);
            return _pairs.Where(x => x.oElement != null && selected.Contains(x.oElement.Id)).ToList();
        }
    }
}

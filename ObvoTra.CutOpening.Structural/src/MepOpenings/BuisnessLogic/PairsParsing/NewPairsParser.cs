using System.Collections.Generic;
using System.Linq;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing
{
    /// <summary>
    /// Sets the pairs read from a report beside the pairs stored in the document, keeping as read only
    /// those whose cutting element and host have no stored pair yet.
    /// </summary>
    public class NewPairsParser
    {
        private readonly CoBimCoreManager _coCore;

        public NewPairsParser(CoBimCoreManager coCore)
        {
            _coCore = coCore;
        }

        public ModelDataAnalyzer CreateModelData(List<ElementPair> readPairs)
        {
            var inserted = ElementPairCollection.ExtractExistingPairsFromDocument(_coCore.DocH);
            return new ModelDataAnalyzer
            {
                InsertedPairs = inserted,
                ReadPairs = readPairs.Where(read => !inserted.Any(pair => pair.CuttingElement.Id == read.CuttingElement.Id
                                                                       && pair.HostElement.Id == read.HostElement.Id)).ToList()
            };
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.Models
{
    /// <summary>
    /// The pairs a form works on: those stored in the document and those read from a report or file.
    /// </summary>
    public class ModelDataAnalyzer
    {
        public List<ElementPair> InsertedPairs { get; set; } = new List<ElementPair>();
        public List<ElementPair> ReadPairs { get; set; } = new List<ElementPair>();

        /// <summary>
        /// The document the pairs belong to.
        /// </summary>
        public CoBimCoreManager CoCore { get; set; }

        public WorkMode Mode { get; set; }

        /// <summary>
        /// Merges the processed pairs into InsertedPairs (see ElementPairUtils.MergePairs).
        /// </summary>
        public void UpdateInsertedElementPairs(List<ElementPair> pairs)
        {
            InsertedPairs = ElementPairUtils.MergePairs(InsertedPairs, pairs);
        }

        /// <summary>
        /// Drops the read pairs that are inserted now.
        /// </summary>
        public void FilterReadPairsByAlreadyInsertedForXMLRead()
        {
            ReadPairs = ReadPairs.Where(read => !InsertedPairs.Any(pair => pair.PairGuid == read.PairGuid
                || (pair.CuttingElement.Id == read.CuttingElement.Id && pair.HostElement.Id == read.HostElement.Id))).ToList();
        }
    }
}

using System.Collections.Generic;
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
    }
}

using System.Collections.Generic;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Domain.DataStructures.ParsingResults
{
    /// <summary>
    /// What the analysis found for one stored opening pair: its category and the changes within it.
    /// </summary>
    public class AnalysisResult : IInterferenceResult
    {
        public AnalysisResult(ElementPair pair, AnalysisCategory category, List<AnalysisSubgroup> subCategories)
        {
            Pair = pair;
            Category = category;
            AllSubCategories = subCategories;
        }

        public ElementPair Pair { get; }
        public AnalysisCategory Category { get; }
        public IEnumerable<AnalysisSubgroup> AllSubCategories { get; }
    }
}

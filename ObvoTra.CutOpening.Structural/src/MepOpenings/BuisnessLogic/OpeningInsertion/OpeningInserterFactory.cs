using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Repository.Data.Factory.Interfaces;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion
{
    /// <summary>
    /// Builds the inserter of openings for the document of the manager.
    /// </summary>
    public class OpeningInserterFactory : IFactory<IValueProvider<ElementPair, OpeningCreationResult>, CoBimCoreManager>
    {
        public IValueProvider<ElementPair, OpeningCreationResult> Construct(CoBimCoreManager coCore)
        {
            return new OpeningInserter(coCore, new RecalculatedPairProvider(coCore, new PairInfoFillerProvider(coCore)));
        }
    }
}

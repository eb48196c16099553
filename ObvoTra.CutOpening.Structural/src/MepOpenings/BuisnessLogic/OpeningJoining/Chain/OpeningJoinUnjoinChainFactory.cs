using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Repository.Data.Factory.Interfaces;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain
{
    /// <summary>
    /// Builds the join/unjoin chain: joined openings among the pairs are unjoined, the other pairs' openings
    /// are joined.
    /// </summary>
    public class OpeningJoinUnjoinChainFactory : IFactory<IOpeningProcessorChain, CoBimCoreManager>
    {
        private readonly RecalculatedPairProvider _recalculatedPairProvider;
        private readonly IValueProvider<ElementPair, OpeningCreationResult> _inserter;

        public OpeningJoinUnjoinChainFactory(RecalculatedPairProvider recalculatedPairProvider, IValueProvider<ElementPair, OpeningCreationResult> inserter)
        {
            _recalculatedPairProvider = recalculatedPairProvider;
            _inserter = inserter;
        }

        public IOpeningProcessorChain Construct(CoBimCoreManager coCore)
        {
            return new OpeningsUnjoiner(coCore, _inserter) { Next = new OpeningsJoiner(coCore, _recalculatedPairProvider, _inserter, false) };
        }
    }
}

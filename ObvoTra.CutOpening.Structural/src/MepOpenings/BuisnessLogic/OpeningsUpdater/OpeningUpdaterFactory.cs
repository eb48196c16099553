using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Repository.Data.Factory.Interfaces;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater
{
    /// <summary>
    /// Builds the updater of openings of the manager's document, inserting missing openings with the inserter.
    /// </summary>
    public class OpeningUpdaterFactory : IFactory<IOpeningUpdateProvider, OpeningUpdaterFactoryArgs>
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, OpeningCreationResult> _inserter;

        public OpeningUpdaterFactory(CoBimCoreManager coCore, IValueProvider<ElementPair, OpeningCreationResult> inserter)
        {
            _coCore = coCore;
            _inserter = inserter;
        }

        public IOpeningUpdateProvider Construct(OpeningUpdaterFactoryArgs args)
        {
            return new OpeningUpdater(_coCore, _inserter, new RecalculatedPairProvider(_coCore, new PairInfoFillerProvider(_coCore)), args.Undo);
        }
    }
}

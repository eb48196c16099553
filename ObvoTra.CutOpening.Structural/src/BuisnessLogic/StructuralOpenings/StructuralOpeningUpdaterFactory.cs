using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Repository.Data.Factory.Interfaces;

namespace ObvoTra.CutOpening.Structural.BuisnessLogic.StructuralOpenings
{
    /// <summary>
    /// Builds the updater of structural openings: the openings updater on the structural pairs' recalculation.
    /// </summary>
    public class StructuralOpeningUpdaterFactory : IFactory<IOpeningUpdateProvider, OpeningUpdaterFactoryArgs>
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, OpeningCreationResult> _inserter;
        private readonly IValueProvider<ElementPair, ElementPair> _recalculatedPairProvider;

        public StructuralOpeningUpdaterFactory(CoBimCoreManager coCore, IValueProvider<ElementPair, OpeningCreationResult> inserter,
                                               IValueProvider<ElementPair, ElementPair> recalculatedPairProvider)
        {
            _coCore = coCore;
            _inserter = inserter;
            _recalculatedPairProvider = recalculatedPairProvider;
        }

        public IOpeningUpdateProvider Construct(OpeningUpdaterFactoryArgs args)
        {
            return new OpeningUpdater(_coCore, _inserter, _recalculatedPairProvider, args.Undo);
        }
    }
}

using Autodesk.Revit.DB;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementUtils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater
{
    /// <summary>
    /// Updates a pair's opening in the open transaction. A pair whose cutting element or host is gone is
    /// set to CuttingElementNotFound or NotFoundStructuralHost, one whose element no longer runs through
    /// the host to Delete. A missing opening is inserted again (Reinserted in the session). Otherwise the
    /// opening is moved and sized as the model asks now, or with undo as the pair was made; the result's
    /// pair then holds those values.
    /// </summary>
    public class OpeningUpdater : IOpeningUpdateProvider
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, OpeningCreationResult> _inserter;
        private readonly IValueProvider<ElementPair, ElementPair> _recalculatedPairProvider;
        private readonly bool _undo;

        public OpeningUpdater(CoBimCoreManager coCore, IValueProvider<ElementPair, OpeningCreationResult> inserter,
                              IValueProvider<ElementPair, ElementPair> recalculatedPairProvider, bool undo)
        {
            _coCore = coCore;
            _inserter = inserter;
            _recalculatedPairProvider = recalculatedPairProvider;
            _undo = undo;
        }

        public IOpeningUpdateResult Provide(ElementPair pair)
        {
            ElementPair target = _recalculatedPairProvider.Provide(pair);
            if (!pair.IsJoined && pair.CuttingElement.oElement == null)
            {
                pair.PairStateType = ElementChangeType.CuttingElementNotFound;
                return new OpeningUpdateResult(pair);
            }
            if (pair.HostElement.oElement == null)
            {
                pair.PairStateType = ElementChangeType.NotFoundStructuralHost;
                return new OpeningUpdateResult(pair);
            }
            if (target == null && !_undo)
            {
                pair.PairStateType = ElementChangeType.Delete;
                return new OpeningUpdateResult(pair);
            }

            if (pair.oElement == null || !pair.oElement.IsValidObject)
            {
                OpeningCreationResult created = _inserter.Provide(pair);
                if (created == null || !created.IsValid())
                {
                    pair.PairStateType = ElementChangeType.Delete;
                    return new OpeningUpdateResult(pair);
                }
                created.AssignToPair(pair);
                pair.AssignOpeningInfoAfterInsertion(_coCore.DocH);
                pair.PairStateTypeInSession = ElementChangeType.Reinserted;
                return new OpeningUpdateResult(pair);
            }

            if (_undo)
            {
                target = pair.ShallowCopy();
            }
            XYZ current = LocationUtils.GetLocationPointPoint(pair.oElement);
            if (current != null && target.InsertedPoint != null)
            {
                pair.oElement.Location.Move(target.InsertedPoint.GetXYZ() - current);
            }
            OpeningInserter.SetSizes(pair.oElement, pair.GetOpeningShape(), target.InsertedDimentions.WidthOrInnerDiameter,
                                     target.InsertedDimentions.HeightOrOuterDiameter, target.InsertedDimentions.Depth);
            target.PairStateType = ElementChangeType.None;
            target.UpdateRequiredForOpening = false;
            return new OpeningUpdateResult(target);
        }
    }
}

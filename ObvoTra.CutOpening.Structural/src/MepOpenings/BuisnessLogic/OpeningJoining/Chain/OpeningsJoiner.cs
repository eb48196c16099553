using System.Collections.Generic;
using System.Linq;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.OpeningUtils;
using ObvoTra.ElementUtils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain
{
    /// <summary>
    /// Joins the openings of pairs in one host into one opening that covers them all: a new pair whose
    /// sub-pairs are the joined ones (the sub-pairs of joined ones among them); their openings are deleted.
    /// With onlyNearby, only openings near each other by their joinery settings join (see
    /// JoineryUtilsByConfig.AreNear), as the model places them now. Gives the new pairs.
    /// </summary>
    public class OpeningsJoiner : IOpeningProcessorChain
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, ElementPair> _recalculatedPairProvider;
        private readonly IValueProvider<ElementPair, OpeningCreationResult> _inserter;
        private readonly bool _onlyNearby;

        public OpeningsJoiner(CoBimCoreManager coCore, IValueProvider<ElementPair, ElementPair> recalculatedPairProvider,
                              IValueProvider<ElementPair, OpeningCreationResult> inserter, bool onlyNearby)
        {
            _coCore = coCore;
            _recalculatedPairProvider = recalculatedPairProvider;
            _inserter = inserter;
            _onlyNearby = onlyNearby;
        }

        public List<ElementPair> ProcessOpenings(List<ElementPair> pairs, List<ElementPair> context)
        {
            var result = new List<ElementPair>();
            foreach (var hostGroup in pairs.Where(x => x.oElement != null).GroupBy(x => x.HostElement.Id))
            {
                foreach (var group in Groups(hostGroup.ToList()).Where(x => x.Count > 1))
                {
                    ElementPair first = group[0];
                    var joined = new ElementPair
                    {
                        CuttingElement = new CombinedCuttingElement
                        {
                            Id = first.CuttingElement.Id,
                            oElement = first.CuttingElement.oElement,
                            ElementCategory = first.CuttingElement.ElementCategory,
                            LocationLine = first.CuttingElement.LocationLine
                        },
                        HostElement = first.HostElement,
                        SubElementPairs = group.SelectMany(x => x.IsJoined ? x.SubElementPairs : new List<ElementPair> { x }).ToList(),
                        MarkingValue = first.MarkingValue,
                        ElevationReference = first.ElevationReference,
                        OpeningStatus = first.OpeningStatus,
                        ProcessedByConfigName = first.ProcessedByConfigName,
                        PairStateType = ElementChangeType.Add
                    };
                    OpeningCreationResult created = _inserter.Provide(joined);
                    if (created == null || !created.IsValid())
                    {
                        continue;
                    }
                    created.AssignToPair(joined);
                    joined.AssignOpeningInfoAfterInsertion(_coCore.DocH);
                    foreach (var pair in group)
                    {
                        pair.oElement.DeleteElement();
                        pair.oElement = null;
                        pair.OpeningId = 0;
                        context?.RemoveAll(x => x.PairGuid == pair.PairGuid);
                    }
                    joined.SubElementPairs.ForEach(x =>
                    {
                        x.oElement = null;
                        x.OpeningId = 0;
                    });
                    result.Add(joined);
                }
            }
            return result;
        }

        /// <summary>
        /// All pairs in one group, or with onlyNearby the groups of openings linked by nearness.
        /// </summary>
        private List<List<ElementPair>> Groups(List<ElementPair> pairs)
        {
            if (!_onlyNearby)
            {
                return new List<List<ElementPair>> { pairs };
            }
            var current = pairs.ToDictionary(x => x, x => _recalculatedPairProvider.Provide(x) ?? x);
            var groups = new List<List<ElementPair>>();
            foreach (var pair in pairs)
            {
                var near = groups.Where(g => g.Any(x => JoineryUtilsByConfig.AreNear(current[x], current[pair]))).ToList();
                var merged = near.SelectMany(g => g).Concat(new[] { pair }).ToList();
                near.ForEach(g => groups.Remove(g));
                groups.Add(merged);
            }
            return groups;
        }
    }
}

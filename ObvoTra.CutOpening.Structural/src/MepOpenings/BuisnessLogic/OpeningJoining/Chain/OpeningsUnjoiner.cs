using System.Collections.Generic;
using System.Linq;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementUtils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain
{
    /// <summary>
    /// Unjoins joined openings: each sub-pair gets its own opening again, and the joined opening is deleted
    /// (its pair set to Delete). Gives the sub-pairs; the pairs it does not unjoin go to the next link.
    /// </summary>
    public class OpeningsUnjoiner : IOpeningProcessorChain
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, OpeningCreationResult> _inserter;

        public OpeningsUnjoiner(CoBimCoreManager coCore, IValueProvider<ElementPair, OpeningCreationResult> inserter)
        {
            _coCore = coCore;
            _inserter = inserter;
        }

        public IOpeningProcessorChain Next { get; set; }

        public List<ElementPair> ProcessOpenings(List<ElementPair> pairs, List<ElementPair> context)
        {
            var result = new List<ElementPair>();
            foreach (var joined in pairs.Where(x => x.IsJoined))
            {
                var inserted = new List<ElementPair>();
                foreach (var sub in joined.SubElementPairs)
                {
                    OpeningCreationResult created = _inserter.Provide(sub);
                    if (created != null && created.IsValid())
                    {
                        created.AssignToPair(sub);
                        sub.AssignOpeningInfoAfterInsertion(_coCore.DocH);
                        inserted.Add(sub);
                    }
                }
                if (inserted.Count == 0)
                {
                    continue;
                }
                joined.oElement.DeleteElement();
                joined.oElement = null;
                joined.OpeningId = 0;
                joined.PairStateType = ElementChangeType.Delete;
                context?.RemoveAll(x => x.PairGuid == joined.PairGuid);
                result.AddRange(inserted);
            }
            var rest = pairs.Where(x => !x.IsJoined).ToList();
            if (Next != null && rest.Count > 0)
            {
                result.AddRange(Next.ProcessOpenings(rest, context));
            }
            return result;
        }
    }
}

using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain
{
    /// <summary>
    /// Works on openings of pairs in the open transaction (joins or unjoins them) and gives the new or
    /// changed pairs. The pairs it takes the place of leave the context list (when one is given) and lose
    /// their opening.
    /// </summary>
    public interface IOpeningProcessorChain
    {
        List<ElementPair> ProcessOpenings(List<ElementPair> pairs, List<ElementPair> context);
    }
}

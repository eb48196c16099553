using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater
{
    /// <summary>
    /// Brings a pair's opening in line with the model.
    /// </summary>
    public interface IOpeningUpdateProvider : IValueProvider<ElementPair, IOpeningUpdateResult>
    {
    }

    /// <summary>
    /// The pair after its update.
    /// </summary>
    public interface IOpeningUpdateResult
    {
        ElementPair Pair { get; }
    }

    public class OpeningUpdateResult : IOpeningUpdateResult
    {
        public OpeningUpdateResult(ElementPair pair)
        {
            Pair = pair;
        }

        public ElementPair Pair { get; }
    }
}

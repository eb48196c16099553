using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.BL.ExtensionMethods
{
    public static class ElementPairExtensions
    {
        /// <summary>
        /// True when the pair's opening is in the model.
        /// </summary>
        public static bool IsInserted(this ElementPair pair) => pair.oElement != null && pair.oElement.IsValidObject;
    }
}

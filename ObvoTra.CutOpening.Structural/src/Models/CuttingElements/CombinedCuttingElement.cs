namespace ObvoTra.CutOpening.Structural.Models.CuttingElements
{
    /// <summary>
    /// The cutting element of a joined opening, standing for the cutting elements of the pairs joined into it.
    /// </summary>
    public class CombinedCuttingElement : CuttingElement
    {
    }
}

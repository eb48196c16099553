namespace ObvoTra.CutOpening.Structural.Enums
{
    /// <summary>
    /// Cross-section of a cutting element.
    /// </summary>
    public enum ElementForm
    {
        Rectangular,
        Round,
        Oval
    }
}

namespace ObvoTra.CutOpening.Structural.Enums
{
    /// <summary>
    /// Which dimension of a rectangular cutting element selects its size rules.
    /// </summary>
    public enum DimensionPriority
    {
        Maximum,
        Minimum,
        Width,
        Height
    }
}

namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// Where a pair's opening is cut: not told, in the host and its linked copy both, or as a cutout
    /// exported for the host's model (backhost).
    /// </summary>
    public enum OpeningType
    {
        Undefined,
        Both,
        BackhostOpeningCutout
    }
}

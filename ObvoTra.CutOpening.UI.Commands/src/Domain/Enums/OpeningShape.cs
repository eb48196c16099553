namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// The outline of an opening.
    /// </summary>
    public enum OpeningShape
    {
        Rectangular,
        Round,
        Oval
    }
}

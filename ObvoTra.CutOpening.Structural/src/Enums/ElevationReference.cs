namespace ObvoTra.CutOpening.Structural.Enums
{
    /// <summary>
    /// The point of an opening that its elevation is given for.
    /// </summary>
    public enum ElevationReference
    {
        Center,
        Bottom,
        Top
    }
}

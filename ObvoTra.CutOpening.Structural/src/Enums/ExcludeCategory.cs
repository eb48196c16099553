namespace ObvoTra.CutOpening.Structural.Enums
{
    /// <summary>
    /// Report group of a clash pair that gets no opening.
    /// </summary>
    public enum ExcludeCategory
    {
        None,
        RejectedByConfiguration,
        MissingConfiguration,
        NotSupportedElement,
        NotFoundInModel,
        Invalid
    }
}

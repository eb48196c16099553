namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// What the analysis of a stored opening found: its opening never made, its cutting element or host gone
    /// or no longer crossing (invalid), rejected by the current configuration, its opening gone from the model
    /// (not calculated), its opening no longer fitting (calculated), or not valid.
    /// </summary>
    public enum AnalysisCategory
    {
        AllNotCreated,
        InvalidOpenings,
        NotCompatibleWithConfig,
        NotCalculated,
        Calculated,
        NotValid
    }
}

namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// What the insert/modify form works on: the pairs of a file beside the stored ones, a revision of
    /// the stored pairs, or an update of the stored pairs from an imported file.
    /// </summary>
    public enum WorkMode
    {
        InsertNewEditOpenings,
        Revision,
        UpdateFromXmlImport
    }
}

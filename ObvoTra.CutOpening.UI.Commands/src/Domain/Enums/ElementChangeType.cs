namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// What is to be done with a pair's opening: nothing, add it, delete it (also when its host or cutting
    /// element is gone), unjoin it, or it was inserted again.
    /// </summary>
    public enum ElementChangeType
    {
        None,
        Add,
        Delete,
        NotFoundStructuralHost,
        CuttingElementNotFound,
        Unjoin,
        Reinserted
    }
}

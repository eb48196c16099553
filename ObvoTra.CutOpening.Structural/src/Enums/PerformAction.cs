namespace ObvoTra.CutOpening.Structural.Enums
{
    /// <summary>
    /// What a settings lookup does besides finding the rule: only check (RemoveRedundand, AddFromHtmlExport),
    /// or also add a flagged rule where none is found (AddMissing).
    /// </summary>
    public enum PerformAction
    {
        RemoveRedundand,
        AddFromHtmlExport,
        AddMissing
    }
}

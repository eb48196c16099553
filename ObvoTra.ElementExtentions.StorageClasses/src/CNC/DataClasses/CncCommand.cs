namespace ObvoTra.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// Operation a CNC machine performs on a part.
    /// </summary>
    public enum CncCommand
    {
        None,
        Nailing,
        Marking,
        Trimming,
        Drilling,
        Cutting
    }
}

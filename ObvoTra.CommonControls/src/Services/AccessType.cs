namespace ObvoTra.CommonControls.Services
{
    /// <summary>
    /// What the user must be able to do in a chosen folder.
    /// </summary>
    public enum AccessType
    {
        Read,
        Write
    }
}

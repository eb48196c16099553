namespace ObvoTra.Global
{
    /// <summary>
    /// Why a form opens: for a new item or to edit an existing one.
    /// </summary>
    public enum FormState
    {
        New,
        Edit
    }
}

namespace ObvoTra.Global
{
    /// <summary>
    /// How a form is shown: modal blocks Revit until it closes, modeless stays beside Revit.
    /// </summary>
    public enum FormDialogType
    {
        Default,
        Modal,
        Modeless
    }
}

namespace ObvoTra.CommonControls.UI.DialogService
{
    /// <summary>
    /// The message dialogs a command may be given; the commands only keep it.
    /// </summary>
    public interface IMessageDialogService
    {
    }
}

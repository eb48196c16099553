namespace ObvoTra.CommonControls.UI.Commands
{
    /// <summary>
    /// How a command's item is drawn; the commands only carry it.
    /// </summary>
    public enum CommandVisualState
    {
    }
}

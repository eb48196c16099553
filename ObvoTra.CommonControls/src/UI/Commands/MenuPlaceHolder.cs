namespace ObvoTra.CommonControls.UI.Commands
{
    /// <summary>
    /// Where a view shows a command's item.
    /// </summary>
    public enum MenuPlaceHolder
    {
        Menu
    }
}

namespace ObvoTra.CommonControls.UI.Commands
{
    /// <summary>
    /// An item of a view's menu, placed by its identification.
    /// </summary>
    public interface IUiMenuItem
    {
        MenuItemIdentification Id { get; }
    }
}

namespace ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces
{
    /// <summary>
    /// One tab of a configuration tree node: its caption, the settings it edits and whether it needs attention.
    /// </summary>
    public interface ITreeViewTabProvider
    {
        string DisplayName { get; }
        object Data { get; set; }
        bool ShowNotificationCircle { get; set; }
    }
}

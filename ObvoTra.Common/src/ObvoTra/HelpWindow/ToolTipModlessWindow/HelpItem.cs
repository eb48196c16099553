namespace ObvoTra.HelpWindow.ToolTipModlessWindow
{
    /// <summary>
    /// One entry of the modeless help window; the preloader creates one to load the library.
    /// </summary>
    public class HelpItem
    {
    }
}

namespace ObvoTra.TreeListViewControl.TreeListViewCustom
{
    /// <summary>
    /// Text-changed behavior of the tree list view library; the preloader creates one to load the library.
    /// </summary>
    public class TextChangedBehavior
    {
    }
}

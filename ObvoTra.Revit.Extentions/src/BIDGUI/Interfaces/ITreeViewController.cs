namespace ObvoTra.Revit.Extentions.BIDGUI.Interfaces
{
    /// <summary>
    /// Fills the tree beside the element grid with one layout of the grid's rows.
    /// </summary>
    public interface ITreeViewController
    {
        void UpdateTree();
    }
}

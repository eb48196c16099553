namespace ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel
{
    /// <summary>
    /// An item of a custom framing join in its editor.
    /// </summary>
    public class ItemInJoinVm
    {
    }
}

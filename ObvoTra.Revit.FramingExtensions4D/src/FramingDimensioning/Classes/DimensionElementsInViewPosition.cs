namespace ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes
{
    /// <summary>
    /// Where elements lie in a view of the main element: in front, at the back or at the sides.
    /// </summary>
    public enum DimensionElementsInViewPosition
    {
        Front,
        Back,
        Sides
    }
}

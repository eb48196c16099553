namespace ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes
{
    /// <summary>
    /// Which point-based elements a dimensioning rule takes.
    /// </summary>
    public class FilterElementsConfiguration
    {
        public PointFaceOrHostBasedFilter FaceOrHostBasedFilter { get; set; } = PointFaceOrHostBasedFilter.Any;
    }

    /// <summary>
    /// Point-based elements taken: all, only face-based ones, or only hosted ones.
    /// </summary>
    public enum PointFaceOrHostBasedFilter
    {
        Any,
        FaceBased,
        Hosted
    }
}

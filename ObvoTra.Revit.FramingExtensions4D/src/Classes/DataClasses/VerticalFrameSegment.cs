using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// A vertical segment of a frame's profile.
    /// </summary>
    public class VerticalFrameSegment : ProfileSegment
    {
    }
}

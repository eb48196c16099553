namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile
{
    /// <summary>
    /// A ridge of a frame's profile.
    /// </summary>
    public class Ridge
    {
    }
}

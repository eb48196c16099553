using System.Collections.Generic;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile
{
    /// <summary>
    /// A segment of a frame's profile, with the UniqueIds of the beams on it.
    /// </summary>
    public class ProfileSegment
    {
        public List<string> BeamUids { get; set; } = new List<string>();
    }
}

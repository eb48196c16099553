using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Sets a segment's neighbour when two profile segments are perpendicular.
    /// </summary>
    public interface ILeftRightSetter
    {
        void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment;

        void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment;
    }
}

/*
 * Implements ILeftRightSetter with two empty methods, so neither segment of a current/next pair is
 * changed when one is perpendicular.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    public class EmptyLeftRightSetter : ILeftRightSetter
    {
        public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment { }

        public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment { }
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Cut
{
    /// <summary>
    /// Sets the cuts between a beam and the vertical members of its frame; true when something changed.
    /// </summary>
    public interface ICutBeamsWithBeamEndCutter
    {
        bool Cut<T>(T beam, IEnumerable<T> allVertical) where T : Element;
    }
}

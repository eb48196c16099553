/*
 * Undoes cuts between a beam and the given elements through the shared cut utility, regenerating
 * the beam's document only when that call reports a change, and returns that report.
 */
using Autodesk.Revit.DB;
using ObvoTra.ElementUtils.CutUtils;
using ObvoTra.ElementUtils;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using System.Collections.Generic;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Cut.Cutters
{
    public class BeamsUnCuter : ICutBeamsWithBeamEndCutter
    {
        public bool Cut<T>(T beam, IEnumerable<T> allVertical) where T : Element
        {
            if (CutUtils.UnCutBeamsWithEachOther(beam, allVertical))
            {
                DocumentRefreshUtils.RegenerateDocument(beam.Document);

                return true;
            }
            else
                return false;
        }
    }
}

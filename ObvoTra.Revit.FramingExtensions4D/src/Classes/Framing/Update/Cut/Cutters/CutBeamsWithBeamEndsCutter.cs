/*
 * Cuts each of the given elements that the end-intersection query finds with the beam, passing the
 * beam's GetB and GetH values to that query.
 */
using Autodesk.Revit.DB;
using ObvoTra.CollectionExtensions;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using System.Collections.Generic;
using System.Linq;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Cut.Cutters
{
    public class CutBeamsWithBeamEndsCutter : ICutBeamsWithBeamEndCutter
    {
        public bool Cut<T>(
            T beam,
            IEnumerable<T> allVertical) where T : Element
        {
        // ToList makes every cut run before Any is checked; the result is true whenever at least
        // one beam was found, whatever each Cut returns.
        return CustomConnectionCutWithEndsCutter.GetBeamsIntersectingBeamsEnds(beam.Document, beam, allVertical, beam.GetB(), beam.GetH())
            .Select(b => MultiHostCutBeamsService.Cut(b, beam.OfOneExt())).ToList().Any();
        }
    }
}

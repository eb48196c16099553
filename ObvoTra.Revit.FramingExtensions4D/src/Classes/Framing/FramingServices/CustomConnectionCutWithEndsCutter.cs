using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    public static class CustomConnectionCutWithEndsCutter
    {
        /// <summary>
        /// The members whose axis passes through an end of the beam, within half the beam's larger section side
        /// (b × h) of the end point; the beam itself is left out.
        /// </summary>
        public static List<T> GetBeamsIntersectingBeamsEnds<T>(Document document, T beam, IEnumerable<T> members, double b, double h) where T : Element
        {
            if (!(beam.Location is LocationCurve beamCurve))
            {
                return new List<T>();
            }
            XYZ[] ends = { beamCurve.Curve.GetEndPoint(0), beamCurve.Curve.GetEndPoint(1) };
            double reach = Math.Max(b, h) / 2 + 1e-9;
            return members.Where(m => m.Id != beam.Id
                                      && m.Location is LocationCurve memberCurve && memberCurve.Curve is Line memberLine
                                      && ends.Any(end => memberLine.Distance(end) <= reach))
                .ToList();
        }
    }
}

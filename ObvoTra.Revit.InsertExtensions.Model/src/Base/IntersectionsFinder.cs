using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using ObvoTra.Revit.InsertExtensions.Searching.ElementSearchers;

namespace ObvoTra.Revit.InsertExtensions.Model.Base
{
    /// <summary>
    /// Finds the elements around a host, and where their location lines cross a line of the host.
    /// </summary>
    public class IntersectionsFinder
    {
        private const double Tolerance = 1e-9;

        protected readonly ElementHost _elementHost;
        protected readonly SDRule _rule;
        protected readonly IElementSearcher _elementSearcher;

        public IntersectionsFinder(ElementHost elementHost, SDRule rule, IElementSearcher elementSearcher)
        {
            _elementHost = elementHost;
            _rule = rule;
            _elementSearcher = elementSearcher;
        }

        /// <summary>
        /// Each element around the host whose location line (in host coordinates) crosses the
        /// intersection line: the element, its transform, its line, the crossing point and the
        /// intersection line. With search directions given, only lines along one of them count; with
        /// planes given, only crossings on one of them.
        /// </summary>
        protected virtual IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
        {
            var result = new List<Tuple<Element, Transform, Line, XYZ, Line>>();
            foreach (var around in GetIntersectingElementsLight())
            {
                if (!(around.Item1.Location is LocationCurve locationCurve) || !(locationCurve.Curve is Line line))
                {
                    continue;
                }
                Line elementLine = Line.CreateBound(around.Item2.OfPoint(line.GetEndPoint(0)), around.Item2.OfPoint(line.GetEndPoint(1)));
                if (intersectionSearchDirections.Count > 0 && !intersectionSearchDirections.Any(x => x.Normalize().CrossProduct(elementLine.Direction).GetLength() <= Tolerance))
                {
                    continue;
                }
                XYZ point = GetCrossingPoint(elementLine, intersectionLine);
                if (point == null || (elementPlanes.Count > 0 && !elementPlanes.Any(x => Math.Abs(x.Normal.DotProduct(point.Subtract(x.Origin))) <= 1e-6)))
                {
                    continue;
                }
                result.Add(Tuple.Create(around.Item1, around.Item2, elementLine, point, intersectionLine));
            }
            return result;
        }

        /// <summary>
        /// The elements the searcher finds around the host by the rule.
        /// </summary>
        protected virtual IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
        {
            return _elementSearcher.Search(_elementHost, _rule);
        }

        /// <summary>
        /// The point where two bounded lines meet; null when they are parallel or pass each other.
        /// </summary>
        private static XYZ GetCrossingPoint(Line first, Line second)
        {
            XYZ p1 = first.GetEndPoint(0), d1 = first.GetEndPoint(1).Subtract(p1);
            XYZ p2 = second.GetEndPoint(0), d2 = second.GetEndPoint(1).Subtract(p2);
            XYZ r = p1.Subtract(p2);
            double a = d1.DotProduct(d1), b = d1.DotProduct(d2), e = d2.DotProduct(d2);
            double c = d1.DotProduct(r), f = d2.DotProduct(r);
            double denominator = a * e - b * b;
            if (Math.Abs(denominator) <= Tolerance * a * e)
            {
                return null;
            }
            double s = (b * f - c * e) / denominator, t = (a * f - b * c) / denominator;
            if (s < -Tolerance || s > 1 + Tolerance || t < -Tolerance || t > 1 + Tolerance)
            {
                return null;
            }
            XYZ onFirst = p1.Add(d1.Multiply(s));
            return onFirst.DistanceTo(p2.Add(d2.Multiply(t))) <= 1e-6 ? onFirst : null;
        }
    }
}

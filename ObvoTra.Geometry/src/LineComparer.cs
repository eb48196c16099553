using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ObvoTra.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y) => LineUtils.AreLinesEqual(x, y);

        public int GetHashCode(Line obj)
        {
            try
            {
                // Both end points' text hashes are combined regardless of order, so a reversed
                // line hashes as the line AreLinesEqual matches it with.
                return CurveUtils.GetEndPoint(obj, 0).ToString().GetHashCode() ^ CurveUtils.GetEndPoint(obj, 1).ToString().GetHashCode();
            }
            catch { return obj.GetHashCode(); }
        }
    }
}

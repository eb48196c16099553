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
                // Hash joins both end points' text in order, so a reversed line may hash
                // differently even if AreLinesEqual matches it.
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch { return obj.GetHashCode(); }
        }
    }
}

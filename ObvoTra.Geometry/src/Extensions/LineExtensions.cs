using Autodesk.Revit.DB;

namespace ObvoTra.Geometry.Extensions
{
    public static class LineExtensions
    {
        /// <summary>
        /// The same line shifted so that it starts at the point; direction and length are kept.
        /// </summary>
        public static Line MoveTo(this Line line, XYZ point)
        {
            return Line.CreateBound(point, point.Add(line.GetEndPoint(1).Subtract(line.GetEndPoint(0))));
        }
    }
}

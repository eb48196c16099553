using Autodesk.Revit.DB;

namespace ObvoTra.Geometry
{
    /// <summary>
    /// A bound line known by its two end points, for XML files and stored data.
    /// </summary>
    public class LinePoints
    {
        public LinePoints()
        {
        }

        public LinePoints(XYZ start, XYZ end)
        {
            Start = new XYZPoint(start);
            End = new XYZPoint(end);
        }

        public XYZPoint Start { get; set; }
        public XYZPoint End { get; set; }

        public Line GetGeometryLine() => Line.CreateBound(Start.GetXYZ(), End.GetXYZ());
    }
}

using Autodesk.Revit.DB;

namespace ObvoTra.Geometry
{
    /// <summary>
    /// A point (feet) as plain values, for XML files and stored data.
    /// </summary>
    public class XYZPoint
    {
        public XYZPoint()
        {
        }

        public XYZPoint(XYZ point)
        {
            X = point.X;
            Y = point.Y;
            Z = point.Z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public XYZ GetXYZ() => new XYZ(X, Y, Z);
    }
}

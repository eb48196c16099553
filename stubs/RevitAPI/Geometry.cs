// Stand-in for the Revit API (Autodesk.Revit.DB geometry): Revit is a host program that cannot be had
// here. Plain point math with the members the suite's code, its tests and the example call.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A point or vector in feet.</summary>
    public partial class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public double DistanceTo(XYZ other)
        {
            double dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public bool IsAlmostEqualTo(XYZ other) => DistanceTo(other) <= 1e-9;

        public override string ToString() => $"({X:0.000000000}, {Y:0.000000000}, {Z:0.000000000})";
    }

    /// <summary>A curve known by its two end points.</summary>
    public abstract partial class Curve : GeometryObject
    {
        protected readonly XYZ[] EndPoints;

        protected Curve(XYZ start, XYZ end)
        {
            EndPoints = new[] { start, end };
        }

        /// <summary>0 gives the start, 1 the end.</summary>
        public XYZ GetEndPoint(int index) => EndPoints[index];
    }

    public partial class Line : Curve
    {
        private Line(XYZ start, XYZ end) : base(start, end) { }

        public static Line CreateBound(XYZ start, XYZ end)
        {
            if (start.IsAlmostEqualTo(end))
            {
                throw new ArgumentException("Curve length is too small.");
            }
            return new Line(start, end);
        }
    }

    public partial class GeometryObject
    {
    }

    public partial class Plane : GeometryObject
    {
    }
}

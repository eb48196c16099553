using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    /// <summary>
    /// Vectors are equal when they are parallel, pointing the same or the opposite way.
    /// </summary>
    public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
    {
        private const double Tolerance = 1e-9;

        public bool Equals(XYZ vector1, XYZ vector2)
        {
            return vector1.Normalize().CrossProduct(vector2.Normalize()).GetLength() <= Tolerance;
        }

        public int GetHashCode(XYZ vector)
        {
            // Opposite vectors hash alike: the unit vector is turned so its first non-zero part is positive.
            XYZ unit = vector.Normalize();
            double first = Math.Abs(unit.X) > Tolerance ? unit.X : Math.Abs(unit.Y) > Tolerance ? unit.Y : unit.Z;
            if (first < 0)
            {
                unit = unit.Multiply(-1);
            }
            return Math.Round(unit.X, 6).GetHashCode() ^ Math.Round(unit.Y, 6).GetHashCode() * 397 ^ Math.Round(unit.Z, 6).GetHashCode() * 7919;
        }
    }
}

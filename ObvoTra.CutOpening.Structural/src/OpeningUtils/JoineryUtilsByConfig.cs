using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.OpeningUtils
{
    /// <summary>
    /// When openings join by the configuration's joinery settings.
    /// </summary>
    public static class JoineryUtilsByConfig
    {
        /// <summary>
        /// True when two openings of one host overlap or are closer than the larger of their join
        /// tolerances, along each of the first opening's size directions.
        /// </summary>
        public static bool AreNear(ElementPair first, ElementPair second)
        {
            if (first.HostElement.Id != second.HostElement.Id || first.InsertedPoint == null || second.InsertedPoint == null)
            {
                return false;
            }
            double tolerance = Math.Max(first.JoinerySettings?.IntersectionOffsetTollerance ?? 0, second.JoinerySettings?.IntersectionOffsetTollerance ?? 0);
            OpeningAxes axes = OpeningAxes.Of(first);
            XYZ offset = second.InsertedPoint.GetXYZ() - first.InsertedPoint.GetXYZ();
            OpeningDimensions a = first.InsertedDimentions, b = second.InsertedDimentions;
            return Math.Abs(offset.DotProduct(axes.Width)) <= (a.WidthOrInnerDiameter + b.WidthOrInnerDiameter) / 2 + tolerance
                && Math.Abs(offset.DotProduct(axes.Height)) <= (a.HeightOrOuterDiameter + b.HeightOrOuterDiameter) / 2 + tolerance
                && Math.Abs(offset.DotProduct(axes.Depth)) <= (first.Depth + second.Depth) / 2 + tolerance;
        }

        /// <summary>
        /// True while two openings that join by themselves (AutoJoin) are still near each other.
        /// </summary>
        public static bool CheckIfAdditionalJoinLoopIsNeeded(List<ElementPair> pairs)
        {
            var autoJoin = pairs.Where(x => x.oElement != null && x.JoinerySettings != null && x.JoinerySettings.AutoJoin).ToList();
            return autoJoin.Any(x => autoJoin.Any(y => y != x && AreNear(x, y)));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing
{
    /// <summary>
    /// The pair's opening as the model asks for it now, as a copy of the pair: the point in the middle of
    /// the cutting element's run through the host's box, the element's size plus the cut offset on each
    /// side, and the depth of the run (a run ending inside the host goes the depth offset further). A
    /// joined pair's opening covers the openings of its sub-pairs. Null when the element no longer runs
    /// through its host.
    /// </summary>
    public class RecalculatedPairProvider : IValueProvider<ElementPair, ElementPair>
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, ElementPair> _pairInfoFiller;

        public RecalculatedPairProvider(CoBimCoreManager coCore, IValueProvider<ElementPair, ElementPair> pairInfoFiller)
        {
            _coCore = coCore;
            _pairInfoFiller = pairInfoFiller;
        }

        public ElementPair Provide(ElementPair pair)
        {
            if (_pairInfoFiller.Provide(pair) == null)
            {
                return null;
            }
            return pair.IsJoined ? RecalculateJoined(pair) : Recalculate(pair);
        }

        private ElementPair Recalculate(ElementPair pair)
        {
            BoundingBoxXYZ box = pair.HostElement.oElement?.BoundingBox;
            if (box == null || pair.CuttingElement.LocationLine == null)
            {
                return null;
            }
            XYZ start = pair.CuttingElement.LocationLine.Start.GetXYZ();
            XYZ end = pair.CuttingElement.LocationLine.End.GetXYZ();
            XYZ direction = (end - start).Normalize();
            double length = start.DistanceTo(end);
            if (!Clip(box, start, direction, double.NegativeInfinity, double.PositiveInfinity, out double fullFrom, out double fullTo)
                || !Clip(box, start, direction, 0, length, out double from, out double to) || to - from <= 1e-9)
            {
                return null;
            }
            bool partial = from > fullFrom + 1e-9 || to < fullTo - 1e-9;
            if (partial)
            {
                from = from > fullFrom + 1e-9 ? Math.Max(fullFrom, from - pair.DepthOffset) : from;
                to = to < fullTo - 1e-9 ? Math.Min(fullTo, to + pair.DepthOffset) : to;
            }

            bool round = pair.GetOpeningShape() == OpeningShape.Round;
            var copy = pair.ShallowCopy();
            copy.InsertedPoint = new XYZPoint(start + direction * ((from + to) / 2));
            copy.Depth = to - from;
            copy.InsertedDimentions = new OpeningDimensions
            {
                WidthOrInnerDiameter = pair.CuttingElement.Width + 2 * pair.CutOffset,
                HeightOrOuterDiameter = pair.CuttingElement.Height + 2 * pair.CutOffset,
                DimOD = round ? pair.CuttingElement.Width + 2 * pair.CutOffset : 0,
                Depth = to - from,
                PartialDepthCutout = partial
            };
            return copy;
        }

        private ElementPair RecalculateJoined(ElementPair pair)
        {
            List<ElementPair> subs = pair.SubElementPairs.Select(Recalculate).Where(x => x != null).ToList();
            if (subs.Count == 0)
            {
                return null;
            }
            OpeningAxes axes = OpeningAxes.Of(subs[0]);
            XYZ origin = subs[0].InsertedPoint.GetXYZ();
            double uMin = double.MaxValue, uMax = double.MinValue, vMin = double.MaxValue, vMax = double.MinValue, along = 0;
            foreach (var sub in subs)
            {
                XYZ offset = sub.InsertedPoint.GetXYZ() - origin;
                double u = offset.DotProduct(axes.Width), v = offset.DotProduct(axes.Height);
                uMin = Math.Min(uMin, u - sub.InsertedDimentions.WidthOrInnerDiameter / 2);
                uMax = Math.Max(uMax, u + sub.InsertedDimentions.WidthOrInnerDiameter / 2);
                vMin = Math.Min(vMin, v - sub.InsertedDimentions.HeightOrOuterDiameter / 2);
                vMax = Math.Max(vMax, v + sub.InsertedDimentions.HeightOrOuterDiameter / 2);
                along += offset.DotProduct(axes.Depth) / subs.Count;
            }
            double depth = subs.Max(x => x.Depth);
            var copy = pair.ShallowCopy();
            copy.InsertedPoint = new XYZPoint(origin + axes.Width * ((uMin + uMax) / 2) + axes.Height * ((vMin + vMax) / 2) + axes.Depth * along);
            copy.Depth = depth;
            copy.InsertedDimentions = new OpeningDimensions
            {
                WidthOrInnerDiameter = uMax - uMin,
                HeightOrOuterDiameter = vMax - vMin,
                Depth = depth,
                PartialDepthCutout = subs.Any(x => x.InsertedDimentions.PartialDepthCutout)
            };
            return copy;
        }

        /// <summary>
        /// The part [from, to] of the line start + t·direction, within [min, max], that lies in the box.
        /// </summary>
        private static bool Clip(BoundingBoxXYZ box, XYZ start, XYZ direction, double min, double max, out double from, out double to)
        {
            from = min;
            to = max;
            double[] p = { start.X, start.Y, start.Z }, d = { direction.X, direction.Y, direction.Z };
            double[] lo = { box.Min.X, box.Min.Y, box.Min.Z }, hi = { box.Max.X, box.Max.Y, box.Max.Z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12)
                {
                    if (p[i] < lo[i] || p[i] > hi[i])
                    {
                        return false;
                    }
                    continue;
                }
                double t1 = (lo[i] - p[i]) / d[i], t2 = (hi[i] - p[i]) / d[i];
                from = Math.Max(from, Math.Min(t1, t2));
                to = Math.Min(to, Math.Max(t1, t2));
            }
            return from <= to;
        }
    }

    /// <summary>
    /// The directions of an opening's sizes: its depth along the cutting element, its height upwards
    /// (northwards for a vertical element) and its width across both.
    /// </summary>
    public class OpeningAxes
    {
        public XYZ Width { get; private set; }
        public XYZ Height { get; private set; }
        public XYZ Depth { get; private set; }

        public static OpeningAxes Of(ElementPair pair)
        {
            LinePoints line = pair.CuttingElement.LocationLine ?? pair.SubElementPairs.FirstOrDefault()?.CuttingElement.LocationLine;
            XYZ depth = line == null ? new XYZ(1, 0, 0) : (line.End.GetXYZ() - line.Start.GetXYZ()).Normalize();
            XYZ up = Math.Abs(depth.Z) > 0.9 ? new XYZ(0, 1, 0) : XYZ.BasisZ;
            XYZ height = (up - depth * up.DotProduct(depth)).Normalize();
            return new OpeningAxes { Depth = depth, Height = height, Width = height.CrossProduct(depth) };
        }
    }
}

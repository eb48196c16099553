using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.CompoundStructureExtensions.Classes;

namespace ObvoTra.CompoundStructureExtensions.Utilities
{
    public static class HostObjectProfileUtilities
    {
        /// <summary>
        /// The layers of the wall's type from its exterior face inwards, each placed in the model; empty when the
        /// type has no compound structure. The wall's location line runs in the middle of its layers.
        /// </summary>
        public static List<CompoundStructureLayerInfo> GetAllLayers(Wall host)
        {
            var result = new List<CompoundStructureLayerInfo>();
            IList<CompoundStructureLayer> layers = host.WallType?.GetCompoundStructure()?.GetLayers();
            if (layers == null)
            {
                return result;
            }
            XYZ inwards = host.Orientation.Negate().Normalize();
            XYZ offsetOrigin = ((LocationCurve)host.Location).Curve.GetEndPoint(0) - inwards * (layers.Sum(l => l.Width) / 2);
            for (int i = 0; i < layers.Count; i++)
            {
                result.Add(new CompoundStructureLayerInfo(i, layers[i].Width, layers[i].MaterialId, offsetOrigin));
                offsetOrigin = offsetOrigin + inwards * layers[i].Width;
            }
            return result;
        }

        /// <summary>
        /// One entry per layer, ordered along bottomToTop, with the parts whose box centre lies within that layer.
        /// </summary>
        public static List<Tuple<CompoundStructureLayerInfo, List<Part>>> BindLayersWithParts(List<CompoundStructureLayerInfo> layers, List<Part> parts, XYZ bottomToTop)
        {
            XYZ direction = bottomToTop.Normalize();
            return layers.OrderBy(layer => layer.Origin.DotProduct(direction))
                .Select(layer => Tuple.Create(layer, parts.Where(part => LiesIn(part, layer, direction)).ToList()))
                .ToList();
        }

        private static bool LiesIn(Part part, CompoundStructureLayerInfo layer, XYZ direction)
        {
            BoundingBoxXYZ box = part.get_BoundingBox(null);
            if (box == null)
            {
                return false;
            }
            XYZ centre = (box.Min + box.Max) * 0.5;
            double along = (centre - layer.Origin).DotProduct(direction);
            return along >= 0 && along <= layer.Width;
        }
    }
}

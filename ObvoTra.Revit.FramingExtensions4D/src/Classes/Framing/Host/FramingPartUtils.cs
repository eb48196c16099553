/*
 * Finds the compound-structure layer of a framing host's parent host that contains a given part.
 * The parent host's layers are bound to a one-part list, and the first layer that received that
 * part is returned. Any exception, or a binding with no layer holding the part, yields null.
 */
using ObvoTra.GeometryAnalyzer.HostObjects.Classes;
using ObvoTra.GeometryAnalyzer.HostObjects.Classes.PartElements.Extensions;
using ObvoTra.GeometryAnalyzer.HostObjects.Classes.StructuralElements.Extensions;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ObvoTra.Revit.FramingExtensions4D.MyUtilities;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ric = ObvoTra.Revit.Extentions.RevitInteractorCreator;
using ObvoTra.GeometryAnalyzer.Presentational;
using ObvoTra.GeometryAnalyzer.HostObjects.Classes.StructuralElements.Enums;
using ObvoTra.Revit.FramingExtensions4D.Unclassed;
using ObvoTra.GeometryAnalyzer.HostObjects.Classes.GeometryInfos.AnalyticalModel;
using System;
using System.Collections.Generic;
using System.Linq;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Host;
using ObvoTra.Geometry;
using ObvoTra.CompoundStructureExtensions.Enums;
using ObvoTra.CompoundStructureExtensions.Classes;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingLayering;
using ObvoTra.CompoundStructureExtensions.Utilities;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Host
{
    public static class FramingPartUtils
    {
        /// <summary>
        /// Uses the host's direct frame host as the part to look up.
        /// </summary>
        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost)
            => GetPartLayer(frameHost, frameHost.DirectFrameHost);
        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost, Part part)
        {
            try
            {
                // Only this part is passed, so a layer whose part list is non-empty is the layer
                // holding it. The Fv.BottomToTop flag is handed to the binding unchanged.
                List<Tuple<CompoundStructureLayerInfo, List<Part>>>
                    layersWithParts = HostObjectProfileUtilities
                    .BindLayersWithParts(
                    HostObjectProfileUtilities.GetAllLayers(frameHost.ParentHost),
                    new List<Part>() { part }, frameHost.Fv.BottomToTop);
                // If no layer holds the part, Find returns null and reading Item1 throws; the
                // catch below turns that into a null result.
                if (layersWithParts != null && layersWithParts.Any())
                    return layersWithParts.Find(x => x.Item2.Any()).Item1;
            }
            catch
            {

            }
            // Null covers both "no matching layer" and any failure while binding.
            return null;
        }
    }
}

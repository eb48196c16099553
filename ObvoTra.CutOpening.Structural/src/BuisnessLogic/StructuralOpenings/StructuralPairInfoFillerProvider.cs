using Autodesk.Revit.DB;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.ElementUtils;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.BuisnessLogic.StructuralOpenings
{
    /// <summary>
    /// Fills a structural pair, whose cutting element is an architectural opening (an MEP opening, a door
    /// or a window) and whose host is the structural element behind it, with what the model tells of the
    /// opening now: its size (round openings by their diameter) and an axis through its centre along the
    /// pair's axis direction, long enough to cross the host. A door with ExtendOpeningToStructuralWallsBase
    /// reaches down to its structural wall's base. Null when the opening or the host is not in the document.
    /// </summary>
    public class StructuralPairInfoFillerProvider : IValueProvider<ElementPair, ElementPair>
    {
        private const double AxisHalfLength = 1000;
        private readonly CoBimCoreManager _coCore;
        private readonly InsertOpeningsSettings _settings;

        public StructuralPairInfoFillerProvider(CoBimCoreManager coCore, InsertOpeningsSettings settings)
        {
            _coCore = coCore;
            _settings = settings;
        }

        public ElementPair Provide(ElementPair pair)
        {
            Document doc = _coCore.DocH.CurrentProjectDocument;
            var opening = pair.CuttingElement;
            if (opening.oElement == null || !opening.oElement.IsValidObject)
            {
                opening.oElement = doc.GetElement(new ElementId(opening.Id));
            }
            Element host = pair.HostElement.oElement != null && pair.HostElement.oElement.IsValidObject
                ? pair.HostElement.oElement : pair.HostElement.oElement = doc.GetElement(new ElementId(pair.HostElement.Id));
            if (pair.IsJoined)
            {
                pair.SubElementPairs.ForEach(x => Provide(x));
                return host == null ? null : pair;
            }
            if (opening.oElement == null || host == null || opening.LocationLine == null)
            {
                return null;
            }

            bool door = opening.oElement.Category?.Id.Value == (long)BuiltInCategory.OST_Doors;
            bool window = opening.oElement.Category?.Id.Value == (long)BuiltInCategory.OST_Windows;
            BoundingBoxXYZ box = opening.oElement.BoundingBox;
            XYZ center = (door || window) && box != null ? (box.Min + box.Max) * 0.5 : LocationUtils.GetLocationPointPoint(opening.oElement);
            if (center == null)
            {
                return null;
            }
            double width = Size(opening.oElement, GlobalParametersOpenings.ParameterWidth);
            double height = Size(opening.oElement, GlobalParametersOpenings.ParameterHeight);
            double diameter = Size(opening.oElement, GlobalParametersOpenings.ParameterDiameter);
            if (diameter > 0)
            {
                width = height = diameter;
                pair.ElementForm = ElementForm.Round;
            }
            else if (pair.ElementForm == ElementForm.Round)
            {
                pair.ElementForm = ElementForm.Rectangular;
            }
            if (door && _settings.ExtendOpeningToStructuralWallsBase && host.Category?.Id.Value == (long)BuiltInCategory.OST_Walls
                && host.BoundingBox != null && host.BoundingBox.Min.Z < center.Z - height / 2)
            {
                double top = center.Z + height / 2;
                height = top - host.BoundingBox.Min.Z;
                center = new XYZ(center.X, center.Y, top - height / 2);
            }

            XYZ direction = (opening.LocationLine.End.GetXYZ() - opening.LocationLine.Start.GetXYZ()).Normalize();
            opening.LocationLine = new LinePoints(center - direction * AxisHalfLength, center + direction * AxisHalfLength);
            opening.Width = width;
            opening.Height = height;
            return pair;
        }

        /// <summary>
        /// The size parameter of the instance, or else of its type; 0 when neither has it.
        /// </summary>
        private static double Size(Element element, string name)
        {
            return (element.LookupParameter(name) ?? (element as FamilyInstance)?.Symbol?.LookupParameter(name))?.AsDouble() ?? 0;
        }
    }
}

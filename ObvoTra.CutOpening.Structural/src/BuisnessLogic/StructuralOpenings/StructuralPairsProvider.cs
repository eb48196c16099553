using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.BuisnessLogic.StructuralOpenings
{
    /// <summary>
    /// The new structural pairs: each opening in an architectural (not structural) wall or floor — the
    /// openings of the stored MEP pairs and, with AllowJoinWindowDoorOpenings, the doors and windows of
    /// architectural walls — is paired with each structural wall or floor that its axis crosses no
    /// further than MaximumDistanceBetweenArchAndStruct from the architectural element (the gap between
    /// the two elements along the axis).
    /// </summary>
    public class StructuralPairsProvider
    {
        private readonly CoBimCoreManager _coCore;
        private readonly InsertOpeningsSettings _settings;
        private readonly IValueProvider<ElementPair, ElementPair> _recalculatedPairProvider;

        public StructuralPairsProvider(CoBimCoreManager coCore, InsertOpeningsSettings settings, IValueProvider<ElementPair, ElementPair> recalculatedPairProvider)
        {
            _coCore = coCore;
            _settings = settings;
            _recalculatedPairProvider = recalculatedPairProvider;
        }

        public List<ElementPair> Provide()
        {
            Document doc = _coCore.DocH.CurrentProjectDocument;
            var structural = new[] { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors }
                .SelectMany(c => new FilteredElementCollector(doc).OfCategory(c).WhereElementIsNotElementType().ToElements())
                .Where(IsStructural).ToList();
            var pairs = new List<ElementPair>();
            foreach (var (opening, host, direction) in ArchitecturalOpenings(doc))
            {
                foreach (Element element in structural)
                {
                    var pair = new ElementPair
                    {
                        CuttingElement = new CuttingElement { Id = opening.Id.Value, LocationLine = new LinePoints(XYZ.Zero, direction) },
                        HostElement = new HostElement { Id = element.Id.Value },
                        PairStateType = ElementChangeType.Add,
                        MarkingValue = opening.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString()
                    };
                    ElementPair inStructure = _recalculatedPairProvider.Provide(pair);
                    var inArchitectureArgs = pair.ShallowCopy();
                    inArchitectureArgs.HostElement = new HostElement { Id = host.Id.Value };
                    ElementPair inArchitecture = _recalculatedPairProvider.Provide(inArchitectureArgs);
                    if (inStructure == null || inArchitecture == null)
                    {
                        continue;
                    }
                    double gap = Math.Abs((inStructure.InsertedPoint.GetXYZ() - inArchitecture.InsertedPoint.GetXYZ()).DotProduct(direction))
                                 - (inStructure.Depth + inArchitecture.Depth) / 2;
                    if (gap <= _settings.MaximumDistanceBetweenArchAndStruct + 1e-9)
                    {
                        pairs.Add(pair);
                    }
                }
            }
            return pairs;
        }

        private IEnumerable<(Element opening, Element host, XYZ direction)> ArchitecturalOpenings(Document doc)
        {
            List<ElementPair> mepPairs = ElementPairCollection.ExtractExistingPairsFromDocument(_coCore.DocH);
            _coCore.BimParser.CollectElementsForElementPairs(mepPairs);
            // Only the pairs that placed an opening (it has the openings' shape parameter): a fire damper's are left out.
            foreach (var pair in mepPairs.Where(x => x.oElement?.LookupParameter(GlobalParametersOpenings.ParameterShape) != null && x.HostElement.oElement != null && !IsStructural(x.HostElement.oElement)))
            {
                yield return (pair.oElement, pair.HostElement.oElement, OpeningAxes.Of(pair).Depth);
            }
            if (!_settings.AllowJoinWindowDoorOpenings)
            {
                yield break;
            }
            foreach (var instance in new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).ToElements().Cast<FamilyInstance>())
            {
                long category = instance.Category?.Id.Value ?? 0;
                if ((category == (long)BuiltInCategory.OST_Doors || category == (long)BuiltInCategory.OST_Windows)
                    && instance.Host is Wall wall && wall.Orientation != null && !IsStructural(wall))
                {
                    yield return (instance, wall, wall.Orientation);
                }
            }
        }

        /// <summary>
        /// True for a wall or floor whose Structural flag is set.
        /// </summary>
        private static bool IsStructural(Element element)
        {
            var structuralParameter = element.Category?.Id.Value == (long)BuiltInCategory.OST_Floors
                ? BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL : BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT;
            return element.get_Parameter(structuralParameter)?.AsInteger() == 1;
        }
    }
}

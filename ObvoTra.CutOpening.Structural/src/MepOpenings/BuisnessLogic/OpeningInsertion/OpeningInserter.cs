using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.GlobalConstants;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion
{
    /// <summary>
    /// Inserts a pair's opening in the open transaction: an instance of the pair's family type, or else of
    /// the selected round or rectangular opening family, hosted by the pair's host at the recalculated
    /// point, with the recalculated sizes. Null when the element no longer runs through its host or the
    /// family is not loaded.
    /// </summary>
    public class OpeningInserter : IValueProvider<ElementPair, OpeningCreationResult>
    {
        private readonly CoBimCoreManager _coCore;
        private readonly IValueProvider<ElementPair, ElementPair> _recalculatedPairProvider;

        public OpeningInserter(CoBimCoreManager coCore, IValueProvider<ElementPair, ElementPair> recalculatedPairProvider)
        {
            _coCore = coCore;
            _recalculatedPairProvider = recalculatedPairProvider;
        }

        public OpeningCreationResult Provide(ElementPair pair)
        {
            ElementPair calculated = _recalculatedPairProvider.Provide(pair);
            if (calculated == null)
            {
                return null;
            }
            Document doc = _coCore.DocH.CurrentProjectDocument;
            OpeningShape shape = pair.GetOpeningShape();
            FamilySymbol symbol = FindSymbol(doc, pair.FamilyAndType, shape);
            if (symbol == null)
            {
                return null;
            }
            if (!symbol.IsActive)
            {
                symbol.Activate();
            }

            var dimensions = calculated.InsertedDimentions;
            FamilyInstance instance = doc.Create.NewFamilyInstance(calculated.InsertedPoint.GetXYZ(), symbol, pair.HostElement.oElement, StructuralType.NonStructural);
            SetSizes(instance, shape, dimensions.WidthOrInnerDiameter, dimensions.HeightOrOuterDiameter, dimensions.Depth);
            pair.FamilyAndType = symbol.FamilyName + " : " + symbol.Name;
            return new OpeningCreationResult
            {
                Instance = instance,
                DimAndShape = new OpeningDimensionsAndShape
                {
                    Shape = shape,
                    W = dimensions.WidthOrInnerDiameter,
                    H = dimensions.HeightOrOuterDiameter,
                    Depth = dimensions.Depth,
                    PartialDepthCutout = dimensions.PartialDepthCutout
                }
            };
        }

        /// <summary>
        /// Writes the sizes to the opening: a round one gets its diameter, others width and height.
        /// </summary>
        public static void SetSizes(Element opening, OpeningShape shape, double width, double height, double depth)
        {
            if (shape == OpeningShape.Round)
            {
                opening.LookupParameter(GlobalParametersOpenings.ParameterDiameter)?.Set(height);
            }
            else
            {
                opening.LookupParameter(GlobalParametersOpenings.ParameterWidth)?.Set(width);
                opening.LookupParameter(GlobalParametersOpenings.ParameterHeight)?.Set(height);
            }
            opening.LookupParameter(GlobalParametersOpenings.ParameterDepth)?.Set(depth);
        }

        private static FamilySymbol FindSymbol(Document doc, string familyAndType, OpeningShape shape)
        {
            var symbols = new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).ToElements().Cast<FamilySymbol>().ToList();
            if (!string.IsNullOrEmpty(familyAndType))
            {
                var stored = symbols.FirstOrDefault(x => x.FamilyName + " : " + x.Name == familyAndType);
                if (stored != null)
                {
                    return stored;
                }
            }
            string path = shape == OpeningShape.Round ? Constants.RoundOpeningFamilyPath : Constants.RectangularOpeningFamilyPath;
            string familyName = string.IsNullOrEmpty(path) ? null : Path.GetFileNameWithoutExtension(path);
            return symbols.FirstOrDefault(x => x.FamilyName == familyName);
        }
    }
}

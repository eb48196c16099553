using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Pair;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The rules a configuration applies to clash pairs; sizes in feet. In the ApplicationData collection
    /// because rejected pairs are logged to the data folder.
    /// </summary>
    [Collection("ApplicationData")]
    public class ClashPairRulesTests
    {
        private readonly Document _doc = new Document();

        private ElementPair Pair(BuiltInCategory category, ElementForm form, double width, double height, bool fullIntersect = true, string system = null, double insulation = 0)
        {
            var element = _doc.AddElement(new Element { Category = new Category(category) });
            element.get_Parameter(BuiltInParameter.RBS_SYSTEM_CLASSIFICATION_PARAM).Set(system);
            var pair = new ElementPair { ElementForm = form, FullIntersect = fullIntersect };
            pair.CuttingElement.oElement = element;
            pair.CuttingElement.Width = width;
            pair.CuttingElement.Height = height;
            pair.CuttingElement.InsulationThickness = insulation;
            return pair;
        }

        private static ConfigurationVM ConfigWithRectangularDuctRules()
        {
            var config = new ConfigurationVM();
            config.RectangularDuctsConfig.MinimumDimension = 0.2;
            var rules = config.InsulationSettings.DuctsInsulations.Insulations[0].RectangularDuctSettings;
            rules.Interference.Interferences.Add(new InterferenceVM { MaximumDimension = 10, FullInterference = true });
            rules.Offsets.Offsets.Add(new OffsetVM { MaximumDimension = 10, Offset = 0.1 });
            return config;
        }

        [Fact]
        public void ProceedCutElements_KeepsOnlyPairsThatMeetTheRules()
        {
            var config = ConfigWithRectangularDuctRules();
            var tooSmall = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Rectangular, 0.1, 0.1);
            var noInterferenceRule = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Round, 0.5, 0.5);
            var kept = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Rectangular, 1, 0.5);
            var partial = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Rectangular, 1, 0.5, fullIntersect: false);
            var noInsulationEntry = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Rectangular, 1, 0.5, insulation: 0.1);
            var notSupported = _doc.AddElement(new Element { Category = new Category(new ElementId(-2000011L), "Walls") });
            var wall = new ElementPair();
            wall.CuttingElement.oElement = notSupported;
            var ifc = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Rectangular, 0.1, 0.1);
            ifc.CuttingElement.IsIFCElement = true;
            var pairs = new List<ElementPair> { tooSmall, noInterferenceRule, kept, partial, noInsulationEntry, wall, ifc };

            config.ProceedCutElements(pairs);

            Assert.Equal(new[] { kept, ifc }, pairs);
            Assert.Equal(("D", 0.1), (kept.MarkingValue, kept.CutOffset));
            Assert.Equal(ElementCategory.RectangularDucts, kept.CuttingElement.ElementCategory);
            Assert.Equal(ElementCategory.Unknown, ifc.CuttingElement.ElementCategory);
        }

        [Fact]
        public void DetailedReport_SortsPairsByReason_AndAddMissingAddsFlaggedSettings()
        {
            var config = ConfigWithRectangularDuctRules();
            var tooSmall = Pair(BuiltInCategory.OST_DuctCurves, ElementForm.Rectangular, 0.1, 0.1);
            var pipe = Pair(BuiltInCategory.OST_PipeCurves, ElementForm.Round, 0.3, 0.3, system: "Domestic Cold Water", insulation: 0.05);
            var notFound = new ElementPair();
            var wall = new ElementPair();
            wall.CuttingElement.oElement = _doc.AddElement(new Element { Category = new Category(new ElementId(-2000011L), "Walls") });
            List<ElementPair> missing = new List<ElementPair>(), excluded = new List<ElementPair>(), notFoundList = new List<ElementPair>(),
                notSupported = new List<ElementPair>(), errors = new List<ElementPair>();

            config.ProceedCutElementsForDetailedReport(new List<ElementPair> { tooSmall, pipe, notFound, wall }, missing, excluded, notFoundList, notSupported, errors, PerformAction.AddMissing);

            Assert.Equal(ExcludeReason.OpeningIsToSmall, Assert.Single(excluded).ExcludeReason);
            Assert.Same(tooSmall, excluded[0]);
            Assert.Equal((ExcludeCategory.MissingConfiguration, ExcludeReason.NoInterferenceSettings), (pipe.ExcludeCategory, pipe.ExcludeReason));
            Assert.Equal(new[] { pipe }, missing);
            Assert.Equal(new[] { notFound }, notFoundList);
            Assert.Equal(new[] { wall }, notSupported);
            Assert.Empty(errors);

            var pipes = config.InsulationSettings.PipesInsulations;
            var added = pipes.Insulations.Single(x => x.InsulationThickness == 0.05);
            Assert.True(pipes.ShowNotificationCircle && added.ShowNotificationCircle);
            Assert.True(added.PlumbingSettings.Interference.ShowNotificationCircle);
            Assert.True(added.PlumbingSettings.Interference.Interferences.Single().ShowNotificationCircle);
            Assert.True(config.PipesPlumbingConfig.ShowNotificationCircle);
            Assert.True(config.InsulationSettings.DuctsInsulations.Insulations[0].RectangularDuctSettings.JoinOpenings.JoinOpenings.Single().ShowNotificationCircle);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.ElementExtentions;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Enums;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ObvoTra.Revit.FramingDimensioning.DataAccess.Repositories;
using ObvoTra.Revit.FramingDimensioning.Plugin.Providers;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using ObvoTra.Revit.InsertExtensions.Model;
using ObvoTra.Revit.InsertExtensions.Searching.ElementSearchers;
using Xunit;

namespace ObvoTra.Tests.Framing
{
    public class DimensioningTests
    {
        private static Element AddFraming(Document doc, Element element, XYZ start, XYZ end, BuiltInCategory category = BuiltInCategory.OST_StructuralFraming)
        {
            doc.AddElement(element);
            element.Category = new Category(category);
            element.Location = new LocationCurve(Line.CreateBound(start, end));
            return element;
        }

        [Fact]
        public void SingleElementMeasurer_MeasuresWallByRuleInView_NullElementGivesNone()
        {
            var doc = new Document();
            var type = doc.AddElement(new DimensionType { Name = "Linear" });
            var view = doc.AddElement(new View());
            var wall = AddFraming(doc, new Wall(), new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            var uiApp = new UIApplication(doc);
            uiApp.ActiveUIDocument.ActiveView = doc.AddElement(new View());
            var rule = new ElementMeasureRule { DimensionType = type, Offset = 2 };
            var repository = new DimensionTypesRepository(doc);

            var dimension = Assert.Single(new SingleElementMeasurerGeneric(new DocumentContainer(uiApp), rule, repository, view).Measure(wall));
            var inActiveView = Assert.Single(new SingleElementMeasurerGeneric(new DocumentContainer(uiApp), rule, repository, null).Measure(wall));

            Assert.Same(type, dimension.DimensionType);
            Assert.Same(view, dimension.View);
            Assert.Same(dimension, doc.GetElement(dimension.Id));
            Assert.Equal(10, dimension.Value.Value, 9);
            Assert.All(dimension.References.Cast<Reference>(), r => Assert.Equal(wall.Id, r.ElementId));
            Assert.True(dimension.Curve.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, -2, 0)));
            Assert.Same(uiApp.ActiveUIDocument.ActiveView, inActiveView.View);
            Assert.Null(new SingleElementMeasurerGeneric(new DocumentContainer(uiApp), rule, repository, view).Measure(null));
        }

        [Fact]
        public void ParallelLinesComparer_SameOrOppositeDirectionEqual_PerpendicularNot_AndMeasurementMovesItsLine()
        {
            var comparer = new ParallelLinesDirectionEqualityComparer();
            var line = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(3, 4, 0));
            var shifted = Line.CreateBound(new XYZ(5, 5, 5), new XYZ(11, 13, 5));
            var opposite = Line.CreateBound(new XYZ(3, 4, 0), new XYZ(0, 0, 0));

            Assert.True(comparer.Equals(line, shifted));
            Assert.True(comparer.Equals(line, opposite));
            Assert.Equal(comparer.GetHashCode(line), comparer.GetHashCode(opposite));
            Assert.False(comparer.Equals(line, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(-4, 3, 0))));

            var measurement = new MeasurementBase { MeasureLine = line };
            measurement.MoveTo(new XYZ(1, 1, 1));
            Assert.True(measurement.MeasureLine.GetEndPoint(0).IsAlmostEqualTo(new XYZ(1, 1, 1)));
            Assert.True(measurement.MeasureLine.GetEndPoint(1).IsAlmostEqualTo(new XYZ(4, 5, 1)));
            Assert.False(measurement.IsSlopedStrFraming());
            measurement.MeasurementCategoryType = MeasurementCategory.Sloped;
            Assert.True(measurement.IsSlopedStrFraming());
        }

        private class CountingSearcher : IElementSearcher
        {
            public int Searches;

            public IEnumerable<Tuple<Element, Transform>> Search(ElementHost elementHost, SDRule rule)
            {
                Searches++;
                return new CategoryElementSearcher().Search(elementHost, rule);
            }
        }

        private class Finder : CachedIntersectionFinder
        {
            public Finder(ElementHost host, SDRule rule, IElementSearcher searcher) : base(host, rule, searcher) { }

            public List<Tuple<Element, Transform, Line, XYZ, Line>> Full(Line line, List<Plane> planes, List<XYZ> directions) => GetIntesectingElements(line, planes, directions).ToList();

            public List<Tuple<Element, Transform>> Light() => GetIntersectingElementsLight().ToList();
        }

        [Fact]
        public void CachedIntersectionFinder_SearchesOnceForRepeatedCalls()
        {
            var doc = new Document();
            var host = AddFraming(doc, new Wall(), new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            var crossing = AddFraming(doc, new Element(), new XYZ(2, -1, 0), new XYZ(2, 1, 0));
            AddFraming(doc, new Element(), new XYZ(20, -1, 0), new XYZ(20, 1, 0));
            AddFraming(doc, new Element(), new XYZ(5, -1, 0), new XYZ(5, 1, 0), BuiltInCategory.OST_DuctCurves);
            var searcher = new CountingSearcher();
            var finder = new Finder(new ElementHost(host), new SDRule { SearchedCategories = { BuiltInCategory.OST_StructuralFraming } }, searcher);
            var hostLine = (Line)((LocationCurve)host.Location).Curve;

            var first = finder.Full(hostLine, new List<Plane>(), new List<XYZ>());
            var second = finder.Full(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 10, 0)), new List<Plane>(), new List<XYZ>());

            Assert.Equal(2, finder.Light().Count);
            Assert.Equal(1, searcher.Searches);
            var hit = Assert.Single(first);
            Assert.Same(crossing, hit.Item1);
            Assert.True(hit.Item4.IsAlmostEqualTo(new XYZ(2, 0, 0)));
            Assert.Equal(first, second);
        }

        [Fact]
        public void IntersectionsFinder_KeepsOnlyLinesAlongSearchDirectionsAndCrossingsOnPlanes()
        {
            var doc = new Document();
            var host = AddFraming(doc, new Wall(), new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            AddFraming(doc, new Element(), new XYZ(2, -1, 0), new XYZ(2, 1, 0));
            AddFraming(doc, new Element(), new XYZ(6, -1, -1), new XYZ(6, 1, 1));
            var rule = new SDRule { SearchedCategories = { BuiltInCategory.OST_StructuralFraming } };
            var hostLine = (Line)((LocationCurve)host.Location).Curve;
            Finder NewFinder() => new Finder(new ElementHost(host), rule, new CategoryElementSearcher());

            var alongY = NewFinder().Full(hostLine, new List<Plane>(), new List<XYZ> { new XYZ(0, -3, 0) });
            var onPlane = NewFinder().Full(hostLine, new List<Plane> { Plane.CreateByNormalAndOrigin(new XYZ(1, 0, 0), new XYZ(6, 0, 0)) }, new List<XYZ>());

            Assert.Equal(new[] { 2.0 }, alongY.Select(x => x.Item4.X));
            Assert.Equal(new[] { 6.0 }, onPlane.Select(x => x.Item4.X));
        }

        [Fact]
        public void SmartDimensionsViewModel_ListsFolderConfigurations_AndMeasuresSelectionWithChosenOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Studs.xml"), "<MeasureConfiguration><Rules><ElementMeasureRule><Name>Length</Name><DimensionTypeName>Linear</DimensionTypeName><Offset>1</Offset></ElementMeasureRule>"
                + "<ElementMeasureRule><Name>Other</Name><DimensionTypeName>Missing</DimensionTypeName></ElementMeasureRule></Rules></MeasureConfiguration>");
            File.WriteAllText(Path.Combine(folder, "Empty.xml"), "<MeasureConfiguration />");
            File.WriteAllText(Path.Combine(folder, "Broken.xml"), "<Other");
            var doc = new Document();
            var type = doc.AddElement(new DimensionType { Name = "Linear" });
            var stud = AddFraming(doc, new Element(), new XYZ(0, 0, 0), new XYZ(0, 8, 0));
            var uiApp = new UIApplication(doc);
            uiApp.ActiveUIDocument.ActiveView = doc.AddElement(new View());
            uiApp.ActiveUIDocument.Selection.SetElementIds(new[] { stud.Id });

            var vm = new SmartDimensionsAsyncMainViewVM(folder, uiApp);
            vm.SelectedConfiguration = vm.Configurations.Single(x => x.Name == "Studs");
            var dimension = Assert.Single(vm.MeasureSelectedElements());

            Assert.Equal(new[] { "Empty", "Studs" }, vm.Configurations.Select(x => x.Name).OrderBy(x => x));
            Assert.Equal("Length", vm.SelectedRule.Name);
            Assert.Same(type, dimension.DimensionType);
            Assert.Same(uiApp.ActiveUIDocument.ActiveView, dimension.View);
            Assert.Equal(8, dimension.Value.Value, 9);
            Assert.Equal(new[] { dimension }, vm.CreatedDimensions);
        }
    }
}

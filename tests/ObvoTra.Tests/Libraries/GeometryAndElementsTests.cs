using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.BimCore.Services.ElementProviders;
using ObvoTra.ElementExtentions.StorageClasses;
using ObvoTra.Geometry;
using ObvoTra.Revit.Extentions.Common.Controls.RoomData.HellperClasses;
using Xunit;

namespace ObvoTra.Tests.Libraries
{
    public class GeometryAndElementsTests
    {
        [Fact]
        public void LineComparer_EqualAndReversedLinesCompareEqual_OtherLineDoesNot()
        {
            var comparer = new LineComparer();
            var line = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            var same = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            var reversed = Line.CreateBound(new XYZ(10, 0, 0), new XYZ(0, 0, 0));

            Assert.True(comparer.Equals(line, same));
            Assert.Equal(comparer.GetHashCode(line), comparer.GetHashCode(same));
            Assert.True(comparer.Equals(line, reversed));
            Assert.Equal(comparer.GetHashCode(line), comparer.GetHashCode(reversed));
            Assert.Single(new[] { line, reversed }.Distinct(comparer));
            Assert.False(comparer.Equals(line, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 10, 0))));
            Assert.Single(new[] { line, same }.Distinct(comparer));
        }

        [Fact]
        public void ElementsProviderOfType_ProvidesOnlyElementsOfThatClass()
        {
            var doc = new Document();
            var wall = doc.AddElement(new Wall());
            doc.AddElement(new Material { Name = "Concrete" });

            List<Element> walls = new ElementsProviderOfType(typeof(Wall)).Provide(doc);

            Assert.Equal(new Element[] { wall }, walls);
        }

        [Fact]
        public void InsertedElementData_AddsItemsAndDeletesTheFirstMatch()
        {
            var doc = new Document();
            var host = doc.AddElement(new Wall());
            var first = doc.AddElement(new Element());
            var second = doc.AddElement(new Element());
            var data = new InsertedElementData();

            var item = data.AddItem(host, first);
            data.AddItem(host, second);
            data.Items = null;
            data.AddItem(item);
            data.AddItem(host, second);
            data.Delete(first);

            Assert.Equal(new[] { second }, data.Items.Select(x => x.InsertedElement));
            Assert.Same(host, data.Items[0].RelatedElement);
        }

        [Fact]
        public void WallMaterials_InteriorIsTheInnermostAndExteriorTheOutermostMaterialLayer()
        {
            var doc = new Document();
            var brick = doc.AddElement(new Material { Name = "Brick" });
            var insulation = doc.AddElement(new Material { Name = "Insulation" });
            var plaster = doc.AddElement(new Material { Name = "Plaster" });
            var type = doc.AddElement(new WallType());
            type.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new List<CompoundStructureLayer>
            {
                new CompoundStructureLayer(brick.Id),
                new CompoundStructureLayer(insulation.Id),
                new CompoundStructureLayer(plaster.Id),
                new CompoundStructureLayer(ElementId.InvalidElementId),
            }));
            var wall = doc.AddElement(new Wall { WallType = type });
            long interiorId = 0, exteriorId = 0;

            Assert.Equal("Plaster", WallMaterials.GetWallInteriorMaterial(ref wall, ref interiorId));
            Assert.Equal(plaster.Id.Value, interiorId);
            Assert.Equal("Brick", WallMaterials.GetWallExteriorMaterial(ref wall, ref exteriorId));
            Assert.Equal(brick.Id.Value, exteriorId);

            var bare = doc.AddElement(new Wall { WallType = doc.AddElement(new WallType()) });
            long untouched = 42;
            Assert.Equal("", WallMaterials.GetWallInteriorMaterial(ref bare, ref untouched));
            Assert.Equal(42, untouched);
        }
    }
}

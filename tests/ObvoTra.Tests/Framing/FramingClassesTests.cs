using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Host;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Nogging;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Cut.Cutters;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;
using ObvoTra.Revit.FramingExtensions4D.Classes.Selection;
using ObvoTra.Revit.FramingExtensions4D.Classes.Selection.Filters;
using ObvoTra.Revit.FramingExtensions4D.Classes.WorkShop.ExtendedData;
using Xunit;

namespace ObvoTra.Tests.Framing
{
    public class FramingClassesTests
    {
        private readonly Document _doc = new Document();
        private readonly Wall _wall;
        private readonly FamilySymbol _stud2x4;

        /// <summary>
        /// A wall 10 ft long along X whose exterior faces -Y, with a 0.5 ft and a 0.25 ft layer; studs 2×4 in.
        /// </summary>
        public FramingClassesTests()
        {
            var wallType = _doc.AddElement(new WallType());
            wallType.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new List<CompoundStructureLayer>
            {
                new CompoundStructureLayer(new ElementId(11)) { Width = 0.5 },
                new CompoundStructureLayer(new ElementId(12)) { Width = 0.25 }
            }));
            _wall = _doc.AddElement(new Wall
            {
                WallType = wallType,
                Orientation = new XYZ(0, -1, 0),
                Location = new LocationCurve(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)))
            });
            _stud2x4 = _doc.AddElement(new FamilySymbol { Family = new Family() });
            _stud2x4.SetParameter("b", 2.0 / 12);
            _stud2x4.SetParameter("h", 4.0 / 12);
        }

        private FamilyInstance AddMember(XYZ start, XYZ end, BuiltInCategory category = BuiltInCategory.OST_StructuralFraming, FamilySymbol symbol = null)
        {
            return _doc.AddElement(new FamilyInstance
            {
                Category = new Category(category),
                Symbol = symbol ?? _stud2x4,
                Location = new LocationCurve(Line.CreateBound(start, end))
            });
        }

        private FamilyInstance AddStud(Element host, double x, StudType type = StudType.VerticalStud, FamilySymbol symbol = null)
        {
            var stud = AddMember(new XYZ(x, 0, 0), new XYZ(x, 0, 8), symbol: symbol);
            new StudInfo { StudUid = stud.UniqueId, FrameHostUid = host.UniqueId, SegmentUid = "S1", StudType = type }.WriteToElement(stud);
            return stud;
        }

        private static Part AddPart(Document doc, XYZ min, XYZ max) => doc.AddElement(new Part { BoundingBox = new BoundingBoxXYZ { Min = min, Max = max } });

        [Fact]
        public void StudSelectionFilter_AdmitsFramingMemberWithStudData_RejectsOthers()
        {
            var filter = new StudSelectionFilter();
            var stud = AddStud(_wall, 1);
            var plainBeam = AddMember(new XYZ(0, 0, 0), new XYZ(0, 0, 8));
            var columnWithoutCategory = _doc.AddElement(new FamilyInstance());
            var wrongCategory = AddMember(new XYZ(2, 0, 0), new XYZ(2, 0, 8), BuiltInCategory.OST_PipeCurves);
            new StudInfo { StudUid = wrongCategory.UniqueId }.WriteToElement(wrongCategory);

            Assert.True(filter.AllowElement(stud));
            Assert.False(filter.AllowElement(plainBeam));
            Assert.False(filter.AllowElement(columnWithoutCategory));
            Assert.False(filter.AllowElement(wrongCategory));
            Assert.False(filter.AllowElement(null));
            Assert.False(filter.AllowReference(new Reference(stud), new XYZ(0, 0, 0)));
        }

        [Fact]
        public void CopiedFrameElementFilter_AdmitsCopyOfStud_RejectsOriginal()
        {
            var original = AddStud(_wall, 1);
            var copy = AddMember(new XYZ(3, 0, 0), new XYZ(3, 0, 8));
            StudInfo.GetStudInfoFromElement(original).WriteToElement(copy);

            var filter = new CopiedFrameElementFilter();

            Assert.True(filter.AllowElement(copy));
            Assert.False(filter.AllowElement(original));
            Assert.False(filter.AllowElement(AddMember(new XYZ(4, 0, 0), new XYZ(4, 0, 8))));
        }

        [Fact]
        public void BraceGroupElementSelectionFilter_AdmitsBraceOfFrameBracingGroup_RejectsOtherStud()
        {
            var brace = AddStud(_wall, 1);
            var stud = AddStud(_wall, 2);
            var frame = new TotalFrame { CommonWallFrameInfo = new CommonFramingSettings() };
            frame.BracingGroupSegments.Add(new ProfileSegment { BeamUids = { brace.UniqueId } });
            frame.WriteToElement(_wall);

            var filter = new BraceGroupElementSelectionFilter(new StudSelectionFilter());

            Assert.True(filter.AllowElement(brace));
            Assert.False(filter.AllowElement(stud));

            // Without the frame's common info no member counts as a brace.
            new TotalFrame { BracingGroupSegments = frame.BracingGroupSegments }.WriteToElement(_wall);
            Assert.False(filter.AllowElement(brace));
        }

        [Fact]
        public void GetPartLayer_GivesTheLayerThePartLiesIn_NullOutsideTheWall()
        {
            // Exterior face at y = -0.375: the first layer spans y -0.375..0.125, the second 0.125..0.375.
            var inner = AddPart(_doc, new XYZ(0, 0.15, 0), new XYZ(10, 0.35, 8));
            var outer = AddPart(_doc, new XYZ(0, -0.35, 0), new XYZ(10, 0.1, 8));
            var outside = AddPart(_doc, new XYZ(0, 1, 0), new XYZ(10, 2, 8));

            Assert.Equal(1, FramingPartUtils.GetPartLayer(new FramingHost(_wall, inner)).Index);
            Assert.Equal(0, FramingPartUtils.GetPartLayer(new FramingHost(_wall, outer)).Index);
            Assert.Null(FramingPartUtils.GetPartLayer(new FramingHost(_wall, outside)));
        }

        [Fact]
        public void VerticalFreeNogging_TakesVerticalStudLinesOfCurrentOrMainFrame()
        {
            var mainWall = _doc.AddElement(new Wall { Orientation = new XYZ(0, -1, 0) });
            new TotalFrame().WriteToElement(mainWall);
            var mainStud = AddStud(mainWall, 5, StudType.KingStud);
            var inPlace = _doc.AddElement(new FamilySymbol { Family = new Family { IsInPlace = true } });
            var ownStud = AddStud(_wall, 1);
            var ownInPlaceStud = AddStud(_wall, 2, symbol: inPlace);
            var plate = AddMember(new XYZ(0, 0, 8), new XYZ(10, 0, 8));
            new StudInfo { StudUid = plate.UniqueId, FrameHostUid = _wall.UniqueId, StudType = StudType.TopStud }.WriteToElement(plate);

            var info = new VerticalFreeNogingInfo();
            info.Settings.OpeningSettings.DontTakeBuildInPlace = true;
            var frame = new TotalFrame { MainFrameHostUid = mainWall.UniqueId };
            frame.VerticalFreeNoggingManager.Settings.Settings = info;
            frame.WriteToElement(_wall);
            var host = new FramingHost(_wall, null);

            var own = new VerticalFreeNoggingCalculator(host, frame).GetMainFrameLines(true);
            var main = new VerticalFreeNoggingCalculator(host, frame).GetMainFrameLines(false);

            Assert.Equal(new[] { ownStud, ownInPlaceStud }, own.Select(l => l.SegmentBeam).OrderBy(b => b.Id.Value));
            Assert.Equal(1.0, own.First(l => l.SegmentBeam == ownStud).SegmentLine.GetEndPoint(0).X);
            Assert.False(info.Settings.OpeningSettings.DontTakeBuildInPlace);
            var mainLine = Assert.Single(main);
            Assert.Equal((mainStud, StudType.KingStud, "S1"), (mainLine.SegmentBeam, mainLine.TypeOfStud, mainLine.SegmentUid));
        }

        [Fact]
        public void VerticalFreeNogging_NoLinesWithoutMainFrameOrFreeNoggingSettings()
        {
            AddStud(_wall, 1);
            var host = new FramingHost(_wall, null);
            var withoutSettings = new TotalFrame();
            withoutSettings.WriteToElement(_wall);
            var withoutMain = new TotalFrame { MainFrameHostUid = "missing" };
            withoutMain.VerticalFreeNoggingManager.Settings.Settings = new VerticalFreeNogingInfo();

            Assert.Empty(new VerticalFreeNoggingCalculator(host, withoutSettings).GetMainFrameLines(true));
            Assert.Empty(new VerticalFreeNoggingCalculator(host, withoutMain).GetMainFrameLines(false));
            Assert.Empty(new VerticalFreeNoggingCalculator(host, null).GetMainFrameLines(true));
        }

        [Fact]
        public void CutBeamsWithBeamEndsCutter_CutsMembersAtStudEnds_BeamsUnCuterRemovesTheCuts()
        {
            var stud = AddMember(new XYZ(1, 0, 0), new XYZ(1, 0, 8));
            // Plate axis 1/6 ft above the stud's top: within half the stud's 4 in side.
            var topPlate = AddMember(new XYZ(0, 0, 8 + 1.0 / 6), new XYZ(10, 0, 8 + 1.0 / 6));
            var farPlate = AddMember(new XYZ(0, 0, 9), new XYZ(10, 0, 9));
            var members = new Element[] { stud, topPlate, farPlate };

            Assert.True(new CutBeamsWithBeamEndsCutter().Cut<Element>(stud, members));
            Assert.True(SolidSolidCutUtils.CutExistsBetweenElements(stud, topPlate, out bool studCutsPlate) && studCutsPlate);
            Assert.False(SolidSolidCutUtils.CutExistsBetweenElements(stud, farPlate, out _));
            Assert.False(new CutBeamsWithBeamEndsCutter().Cut<Element>(farPlate, new Element[] { stud }));

            Assert.True(new BeamsUnCuter().Cut<Element>(stud, members));
            Assert.False(SolidSolidCutUtils.CutExistsBetweenElements(stud, topPlate, out _));
            Assert.False(new BeamsUnCuter().Cut<Element>(stud, members));
        }

        [Fact]
        public void EndLengthen_CreateOrSetToPoint_PlaneAtDistanceAlongNormal_KeepsTheStoredSettingsByKey()
        {
            var existing = new EndLengthen(new XYZ(0, 0, 1), new XYZ(0, 0, 0));
            existing.SetSetting("gap", 1.5);

            var end = EndLengthen.CreateOrSetToPoint(existing, new XYZ(1, 1, 0), new XYZ(1, 0, 0), 2);
            Assert.Contains(">1.5<", end.Settings.SerializedSettings.Single().Value);
            end.SetSetting("gap", 0.5);
            end.SetSetting("mitered", true);

            Assert.True(end.Plane.Origin.IsAlmostEqualTo(new XYZ(3, 1, 0)));
            Assert.True(end.Plane.Normal.IsAlmostEqualTo(new XYZ(1, 0, 0)));
            Assert.Equal(EndLengthenType.ExternallyLengthenedByOtherElements, end.LengthenType);
            Assert.Equal(new[] { "gap", "mitered" }, end.Settings.SerializedSettings.Select(s => s.Key));
            Assert.Contains(">0.5<", end.Settings.SerializedSettings[0].Value);
            Assert.Equal(EndLengthenType.AutoCalculatedFromProfile, existing.LengthenType);
        }

        [Fact]
        public void AssemblyPersistance_CreatesSchemaOnce_AndFindsItAgain()
        {
            var schema = AssemblyPersistance.GetOrCreateSchema();

            Assert.Same(schema, AssemblyPersistance.GetOrCreateSchema());
            Assert.Same(schema, AssemblyPersistance.GetSchema());
            Assert.Equal("tools4Revit_SmartAssembliesInfo", schema.SchemaName);
            Assert.Equal(typeof(string), schema.GetField(AssemblyPersistance.FieldName).KeyType);
        }

        [Fact]
        public void OriginalTypeInfo_MatchesProjectTypeByNamesAndUid_NotBySection()
        {
            var saved = new OriginalTypeInfoNotFoundInCurrentProject(new SerializedType
            {
                TypeName = "2x4", TypeFamilyName = "Stud", TypeUID = "u1", Width = 0.1, Depth = 0.3
            });

            Assert.True(saved.IsEqaulTo(new CommonTypeInfoBase { TypeName = "2x4", TypeFamilyName = "Stud", TypeUID = "u1", Width = 9 }));
            Assert.False(saved.IsEqaulTo(new CommonTypeInfoBase { TypeName = "2x4", TypeFamilyName = "Plate", TypeUID = "u1" }));
            Assert.False(saved.IsEqaulTo((CommonTypeInfoBase)null));
            Assert.False(saved.IsEqaulTo((SerializedType)null));
        }

        [Fact]
        public void FrameConfiguration_NoneEntryAndCommonSettingsFollowTheirRules()
        {
            var none = FrameConfigurationBase.GetNone();
            Assert.Equal(("NONE", "-1", StructuralMaterialType.Undefined), (none.DisplayName, none.Guid, none.StrMaterialType));

            var settings = new CommonFramingSettings { UseForAllFramingElements = true };
            Assert.True(settings.UseForAllFramingElementsPlate);
            settings.UseForAllFramingElements = false;
            Assert.True(settings.UseForAllFramingElementsPlate);
            Assert.False(settings.UseForAllFramingElementsStud);
            Assert.Equal(StructuralMaterialType.Wood, settings.STR_TYPE);
        }
    }
}

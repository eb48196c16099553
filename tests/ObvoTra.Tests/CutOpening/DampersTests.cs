using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.DampersUtils;
using ObvoTra.CutOpening.Structural.Forms.DamperUI;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;
using ObvoTra.ElementExtentions;
using ObvoTra.ElementUtils;
using ObvoTra.MepUtils;
using ObvoTra.Utilities;
using ObvoTra.Utilities.AppDomainUtils;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The fire dampers mapping as Core.ConfigureDampersByMappingTypes runs it: host types of the document and
    /// its links, damper types grouped by connector shape, the mapping form, and the mapping stored by OK.
    /// </summary>
    [Collection("ApplicationData")]
    public class DampersTests : OpeningsScene
    {
        public DampersTests() : base(false)
        {
        }

        private static WallType AddWallType(Document doc, string name, WallKind kind = WallKind.Basic) =>
            doc.AddElement(new WallType { Category = new Category(BuiltInCategory.OST_Walls), Name = name, Kind = kind });

        /// <summary>
        /// A duct accessory family with its connector of that shape (none when null), and its types.
        /// </summary>
        private FamilySymbol[] AddDamperFamily(string familyName, ConnectorProfileType? shape, params string[] typeNames)
        {
            var familyDoc = new Document();
            if (shape != null)
            {
                familyDoc.AddElement(new ConnectorElement { Shape = shape.Value });
            }
            var family = _doc.AddElement(new Family { Name = familyName, FamilyDocument = familyDoc });
            return typeNames.Select(name => _doc.AddElement(new FamilySymbol { Category = new Category(BuiltInCategory.OST_DuctAccessory), Name = name, Family = family })).ToArray();
        }

        /// <summary>
        /// Core's damper mapping command, behind the licence check: while its form is shown the check runs on it,
        /// then the form is closed if it still is; a message is closed. Gives the result and the messages' texts.
        /// </summary>
        private (Result Result, List<string> Messages) ConfigureDampers(Action<FormDampersConfiguration> whileShown = null)
        {
            var messages = new List<string>();
            var core = new Core { uiApp = _uiApp, action = "cFireDumpersMappingConfig" };
            WhileShown(core.StartProtected, whileShown, messages);
            return (core.Result, messages);
        }

        private static DataGridViewRow RowOf(FormDampersConfiguration form, Element hostType) =>
            form.bidData.dataGridView.Rows.Cast<DataGridViewRow>().Single(r => ((ElementInfoCS)((DataRowView)r.DataBoundItem)["ElementInfoCS"]).Element == hostType);

        [Fact]
        public void MappingForm_ListsHostTypesWithAColumnPerDamperShape_AndOkStoresAMappingThatReadsBack()
        {
            var wall200 = AddWallType(_doc, "Generic - 200mm");
            var wall300 = AddWallType(_doc, "Generic - 300mm");
            var round = AddDamperFamily("Fire Damper - Round", ConnectorProfileType.Round, "200").Single();
            var rectangular = AddDamperFamily("Fire Damper - Rectangular", ConnectorProfileType.Rectangular, "400x200").Single();

            var result = ConfigureDampers(form =>
            {
                var grid = form.bidData.dataGridView;
                Assert.Equal(2, grid.Rows.Count);
                var mappingColumns = grid.Columns.OfType<DataGridViewComboBoxColumn>().Where(c => c.Visible).ToList();
                Assert.Equal(new[] { "Rectangular", "Round" }, mappingColumns.Select(c => c.Name).OrderBy(n => n));
                Assert.Equal("Fire Damper - Round : 200", mappingColumns.Single(c => c.Name == "Round").Items.Cast<MappingElementInfo>().Single().ToString());
                Assert.Equal(new[] { "Category", "Name", "Rectangular", "Round" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).OrderBy(n => n));

                RowOf(form, wall200).Cells["Round"].Value = mappingColumns.Single(c => c.Name == "Round").Items[0];
                RowOf(form, wall300).Cells["Rectangular"].Value = mappingColumns.Single(c => c.Name == "Rectangular").Items[0];
                form.bidData.ButtonOK.PerformClick();
            });

            Assert.Equal(Result.Succeeded, result.Result);
            var stored = MappingPersistance.ReadDampertMappingInfoForDocument(_doc).MappingElementsInfo;
            Assert.Equal(new[] { (wall200.UniqueId, ConnectorProfileType.Round, round.Id.Value), (wall300.UniqueId, ConnectorProfileType.Rectangular, rectangular.Id.Value) },
                         stored.Select(m => (m.HostTypeUniqueId, m.ConnectorShape, m.ElementTypeId)).OrderBy(m => m.Item3 == round.Id.Value ? 0 : 1));

            // The next open shows the stored mapping; closing it without OK keeps nothing.
            Assert.Equal(Result.Failed, ConfigureDampers(form =>
            {
                var row200 = form.bidData.BidDataHolder.DT.Rows.Cast<DataRow>().Single(r => ((ElementInfoCS)r["ElementInfoCS"]).Element == wall200);
                Assert.Equal(round.Id.Value, ((MappingElementInfo)row200["Round"]).ElementTypeId);
                Assert.Equal(DBNull.Value, row200["Rectangular"]);
            }).Result);
        }

        [Fact]
        public void NoDamperTypes_OrNoneWithConnectors_OrNoHostTypes_EndInTheirMessage_AndNoForm()
        {
            Assert.Equal(CutOpeningMui.GetString("messageNoSupportedHostElements"), Assert.Single(ConfigureDampers().Messages));

            AddWallType(_doc, "Generic - 200mm");
            Assert.Equal(CutOpeningMui.GetString("messageNoDuctAccesoriesWereFound"), Assert.Single(ConfigureDampers().Messages));

            AddDamperFamily("Access Panel", null, "600x600");
            var (result, messages) = ConfigureDampers();
            Assert.Equal((Result.Failed, CutOpeningMui.GetString("messageNoDuctAccesoriesWereFound")), (result, Assert.Single(messages)));
        }

        [Fact]
        public void HostTypes_AreBasicWallAndFloorTypesOfTheDocumentAndItsLoadedLinks()
        {
            var wall = AddWallType(_doc, "Generic - 200mm");
            AddWallType(_doc, "Curtain Wall", WallKind.Curtain);
            var linkDoc = new Document();
            var linkedFloor = linkDoc.AddElement(new FloorType { Category = new Category(BuiltInCategory.OST_Floors), Name = "Slab 250" });
            _doc.AddElement(new RevitLinkInstance(linkDoc));
            _doc.AddElement(new RevitLinkInstance(null));

            var hostTypes = ElementTypeCollector.GetValidHostingElementTypesFromAllDocuments(_doc);

            Assert.Equal(new Element[] { wall, linkedFloor }, hostTypes);
            Assert.Single(ElementInfoCS.ConvertElementsToElementInfoCSList(_doc, hostTypes, false));
            Assert.Equal(new[] { (long)BuiltInCategory.OST_Walls, (long)BuiltInCategory.OST_Floors },
                         CategoryUtils.ExtractAvailableCategoriesFromElements(hostTypes.Concat(new[] { wall }).ToList()).Select(c => c.Id.Value));
        }

        [Fact]
        public void Dampers_AreGroupedByTheirFamilyConnectorShape_FamiliesThatCannotBeOpenedLeftOut()
        {
            var rounds = AddDamperFamily("Fire Damper - Round", ConnectorProfileType.Round, "200", "315");
            var oval = AddDamperFamily("Fire Damper - Oval", ConnectorProfileType.Oval, "300x150");
            _doc.AddElement(new FamilySymbol { Category = new Category(BuiltInCategory.OST_DuctAccessory), Name = "In place", Family = _doc.AddElement(new Family { IsInPlace = true }) });
            _doc.AddElement(new FamilyInstance { Category = new Category(BuiltInCategory.OST_DuctAccessory), Symbol = rounds[0] });

            var damperTypes = DamperUtils.GetDamperElementTypes(_doc);
            var grouped = DamperUtils.GroupDampersByShape(damperTypes);

            Assert.Equal(4, damperTypes.Count);
            Assert.Equal(new[] { ConnectorProfileType.Round, ConnectorProfileType.Oval }, grouped.Keys.ToArray());
            Assert.Equal(rounds, grouped[ConnectorProfileType.Round]);
            Assert.Equal(oval, grouped[ConnectorProfileType.Oval]);
        }

        [Fact]
        public void GridColumns_AreTheOnesKeptInTheDataFolder_ElseTheDefaults()
        {
            AddWallType(_doc, "Generic - 200mm");
            AddDamperFamily("Fire Damper - Round", ConnectorProfileType.Round, "200");
            Directory.CreateDirectory(ApplicationData.GetApplicationDataAndToolFolder());

            ConfigureDampers(form => Assert.Equal(new[] { "Category", "Name" }, form.bidData.BidDataHolder.FormDefaultParameters));

            ApplicationData.SerializeXmlWithPath(new List<string> { "Name" }, Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), GlobalParametersOpenings.FileSpParameterDampersConfiguration));
            ConfigureDampers(form =>
            {
                Assert.False(form.bidData.BidDataHolder.DT.Columns.Contains("Category"));
                Assert.Equal(new[] { "Category", "Name" }, form.bidData.BidDataHolder.FormDefaultGrouping);
            });
        }
    

        // ---- commandInsertUpdateFireDampers: Core.InsertUpdateFireDampersWithReport from the mapping read on ----

        private Wall AddWall(WallType type) =>
            _doc.AddElement(new Wall { WallType = type, Category = new Category(BuiltInCategory.OST_Walls), BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, -0.5, 0), Max = new XYZ(20, 0.5, 10) } });

        /// <summary>
        /// A duct (round with a diameter, else 1 × 0.5 ft) or pipe across the walls at x.
        /// </summary>
        private Element AddCurve(BuiltInCategory category, double x, double diameter)
        {
            var curve = _doc.AddElement(new Element { Category = new Category(category), Name = "Duct" });
            curve.Location = new LocationCurve(Line.CreateBound(new XYZ(x, -5, 3), new XYZ(x, 5, 3)));
            curve.get_Parameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).Set(diameter);
            curve.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).Set(1.0);
            curve.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).Set(0.5);
            return curve;
        }

        private FamilySymbol AddDamperType(string familyName, ConnectorProfileType shape, string typeName)
        {
            var symbol = AddDamperFamily(familyName, shape, typeName).Single();
            symbol.Family.FamilyCategory = new Category(BuiltInCategory.OST_DuctAccessory);
            return symbol;
        }

        private static MappingElementInfo Map(FamilySymbol damperType, ConnectorProfileType shape, WallType hostType) =>
            MappingElementInfo.CreateMappingElementsInfo(shape, new List<Element> { damperType }).Single().MapToHostType(hostType.UniqueId);

        private string WriteReport(params (Element host, Element cutting)[] clashes)
        {
            string path = Path.Combine(_folder, "dampers.html");
            File.WriteAllText(path, "<html><body><table>" + string.Concat(clashes.Select((c, i) =>
                $"<tr><td>{i + 1}</td><td>Walls : Basic Wall : Wall : id {c.host.Id}</td><td>Ducts : Duct : Duct : id {c.cutting.Id}</td></tr>")) + "</table></body></html>");
            return path;
        }

        /// <summary>
        /// Core's calls from the mapping read on: the report read as the browse window reads it, then the show
        /// manager's InitFormData (its result returned) and, when true, ShowInsertModifyOpeningsForm. The form
        /// is then shown beside the test, as Revit's Idling would (Mono cannot give the form Revit's window as owner).
        /// </summary>
        private bool OpenDampersForm(string report)
        {
            var mapping = MappingPersistance.ReadDampertMappingInfoForDocument(_uiApp.ActiveUIDocument.Document);
            var coCore = new CoBimCoreManager(_uiApp, false);
            var modelData = new NewPairsParser(coCore).CreateModelData(new MepHtmlParser(coCore).ReadPairs(report));
            var manager = new InsertModifyDampersShowManger(_uiApp);
            if (!manager.InitFormData(_library, modelData, mapping, report))
            {
                return false;
            }
            Assert.Equal(Result.Cancelled, manager.ShowInsertModifyOpeningsForm());
            _form?.Dispose();
            _form = manager.formInsertModifyOpenings;
            _form.Show();
            Application.DoEvents();
            Assert.True(_form.Visible);
            Assert.Equal(GlobalParametersOpenings.FormNameInsertModifyDampers, _form.Name);
            return true;
        }

        [Fact]
        public void InsertDampers_RoundDuctThroughMappedWallType_InsertsTheMappedRoundDamperAtTheCrossing_AndASecondRunUpdatesIt()
        {
            var wallType = AddWallType(_doc, "Generic - 200mm");
            var wall = AddWall(wallType);
            var duct = AddCurve(BuiltInCategory.OST_DuctCurves, 5, 0.5);
            var round = AddDamperType("Fire Damper - Round", ConnectorProfileType.Round, "200");
            var rectangular = AddDamperType("Fire Damper - Rectangular", ConnectorProfileType.Rectangular, "400x200");
            MappingPersistance.SaveDampertMappingInfoForDocument(_doc, new MappingConfiguration
            {
                MappingElementsInfo = { Map(rectangular, ConnectorProfileType.Rectangular, wallType), Map(round, ConnectorProfileType.Round, wallType) }
            });
            string report = WriteReport((wall, duct));

            Assert.True(OpenDampersForm(report));
            Assert.Equal(2, _form.bidData.dataGridView.Rows.Count);
            Assert.Equal(2, AnsweringDialogs(_form.bidData.ButtonOK.PerformClick));

            var damper = Openings().Single();
            Assert.Same(round, damper.Symbol);
            Assert.Same(wall, damper.Host);
            Assert.True(((LocationPoint)damper.Location).Point.IsAlmostEqualTo(new XYZ(5, 0, 3)));
            var pair = Stored().Single();
            Assert.Equal((duct.Id.Value, wall.Id.Value, damper.Id.Value, "Fire Damper - Round : 200"), (pair.CuttingElement.Id, pair.HostElement.Id, pair.OpeningId, pair.FamilyAndType));

            // The duct moved: the same report lists the stored damper, and OK moves it there.
            duct.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 3), new XYZ(8, 5, 3)));
            Assert.True(OpenDampersForm(report));
            AnsweringDialogs(_form.bidData.ButtonOK.PerformClick);

            Assert.Same(damper, Openings().Single());
            Assert.True(((LocationPoint)damper.Location).Point.IsAlmostEqualTo(new XYZ(8, 0, 3)));
            Assert.Equal(8, Stored().Single().InsertedPoint.X, 9);
        }

        [Fact]
        public void InsertDampers_ListsOnlyDuctsThroughAMappedHostTypeWithADamperOfTheirShape()
        {
            var mappedType = AddWallType(_doc, "Generic - 200mm");
            var otherType = AddWallType(_doc, "Generic - 300mm");
            var mappedWall = AddWall(mappedType);
            var otherWall = AddWall(otherType);
            var round = AddDamperType("Fire Damper - Round", ConnectorProfileType.Round, "200");
            MappingPersistance.SaveDampertMappingInfoForDocument(_doc, new MappingConfiguration { MappingElementsInfo = { Map(round, ConnectorProfileType.Round, mappedType) } });
            var roundDuct = AddCurve(BuiltInCategory.OST_DuctCurves, 5, 0.5);
            var rectangularDuct = AddCurve(BuiltInCategory.OST_DuctCurves, 7, 0);
            var pipe = AddCurve(BuiltInCategory.OST_PipeCurves, 9, 0.5);

            Assert.False(OpenDampersForm(WriteReport((otherWall, roundDuct), (mappedWall, rectangularDuct), (mappedWall, pipe))));

            Assert.True(OpenDampersForm(WriteReport((otherWall, roundDuct), (mappedWall, roundDuct), (mappedWall, pipe))));
            var pairs = _form.bidData.COData.ReadPairs;
            Assert.Equal((roundDuct.Id.Value, mappedWall.Id.Value), (pairs.Single().CuttingElement.Id, pairs.Single().HostElement.Id));
        }
    }
}

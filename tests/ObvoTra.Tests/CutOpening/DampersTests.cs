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
using ObvoTra.CutOpening.Structural.DampersUtils;
using ObvoTra.CutOpening.Structural.Forms.DamperUI;
using ObvoTra.CutOpening.Structural.Forms.MenuControllers;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;
using ObvoTra.ElementExtentions;
using ObvoTra.ElementUtils;
using ObvoTra.MepUtils;
using ObvoTra.Utilities.AppDomainUtils;
using ObvoTra.Utilities.Extensions;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The fire dampers mapping as Core.ConfigureDampersByMappingTypes runs it: host types of the document and
    /// its links, damper types grouped by connector shape, the mapping form, and the mapping stored by OK.
    /// </summary>
    [Collection("ApplicationData")]
    public class DampersTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Document _doc = new Document();
        private readonly UIApplication _uiApp;
        private FormDampersConfiguration _form;

        public DampersTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _folder);
            _uiApp = new UIApplication(_doc);
        }

        public void Dispose()
        {
            _form?.Dispose();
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
        /// Core's checks in their order: the message key that ends the command, or null with the form built.
        /// </summary>
        private string ConfigureDampers()
        {
            var hostTypes = ElementTypeCollector.GetValidHostingElementTypesFromAllDocuments(_uiApp.ActiveUIDocument.Document);
            if (hostTypes.Count == 0)
            {
                return "messageNoSupportedHostElements";
            }
            var damperTypes = DamperUtils.GetDamperElementTypes(_uiApp.ActiveUIDocument.Document);
            if (damperTypes.Count == 0)
            {
                return "messageNoDuctAccesoriesWereFound";
            }
            var grouped = DamperUtils.GroupDampersByShape(damperTypes);
            if (grouped.Count == 0)
            {
                return "messageNoDuctAccesoriesWereFound";
            }
            _form?.Dispose();
            _form = BuildMappingForm(hostTypes, grouped);
            return null;
        }

        /// <summary>
        /// Core.ConfigureDampersByMappingTypes' calls, from the form's creation to UpdateTree.
        /// </summary>
        private FormDampersConfiguration BuildMappingForm(IList<Element> hostTypes, Dictionary<ConnectorProfileType, List<Element>> grouped)
        {
            var bd = new FormDampersConfiguration();
            bd.Icon = MainWindowIconProvider.GetIcon();
            bd.bidData.OKClick += bd.bidData_OkClick;
            bd.Name = GlobalParametersOpenings.FormNameDampersConfiguration;
            var mapColumns = grouped.Select(g => new MappingColumnData(new DataColumn(Enum.GetName(typeof(ConnectorProfileType), g.Key), typeof(MappingElementInfo)),
                                                                        MappingElementInfo.CreateMappingElementsInfo(g.Key, g.Value))).ToList();
            bd.bidData.MappingColumnsData = mapColumns;
            bd.bidData.ButtonSelectCategories.Visible = false;
            bd.Text = CutOpeningMui.GetString("cFireDumpersMappingConfig");
            bd.bidData.AllowMultiCategory = true;
            bd.bidData.DocumentHolder = new DocumentContainer(_uiApp, false, true);
            bd.bidData.BidDataHolder.HiddenColumns = new List<string> { "COPseudoUID" };
            bd.bidData.BidDataHolder.AdditionalVisibleColumns = mapColumns.Select(x => x.AdditionalColumn.ColumnName).ToList();
            bd.bidData.BidDataHolder.DocumentHolder = bd.bidData.DocumentHolder;
            var categories = CategoryUtils.ExtractAvailableCategoriesFromElements(hostTypes);
            bd.bidData.BidDataHolder.PredefinedCategories = new HashSet<long>(categories.Select(x => x.Id.IntOrLong()).ToList());
            bd.bidData.BidDataHolder.FormDefaultGrouping = GlobalParametersOpenings.DefaultInitialDampersConfigurationGrouping();
            bd.bidData.BidDataHolder.FormDefaultParameters = GlobalParametersOpenings.DefaultInitialDampersConfigurationParameters();
            bd.bidData.InitializeCommandsManager(new BidDataMenuCommands_DampersConfiguration(bd.bidData));
            bd.bidData.InitializeContentControllers(false, false, false, GlobalParametersOpenings.FileSpParameterDampersConfiguration, GlobalParametersOpenings.FileGroupingDampersConfiguration);
            bd.bidData.BidDataHolder.AllElements = ElementInfoCS.ConvertElementsToElementInfoCSList(_uiApp.ActiveUIDocument.Document, hostTypes, true);
            bd.bidData.BidDataHolder.BuildTable(true, false);
            bd.bidData.AddDampersConfigurationColumnsAndFillInitialData(MappingPersistance.ReadDampertMappingInfoForDocument(_uiApp.ActiveUIDocument.Document));
            bd.bidData.UpdateTree();
            return bd;
        }

        /// <summary>
        /// Shows the form modally; the action runs while it is shown, and the form is closed if it still is.
        /// </summary>
        private DialogResult ShowMappingForm(Action<FormDampersConfiguration> whileShown)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                try
                {
                    whileShown(_form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                if (_form.Visible)
                {
                    _form.Close();
                }
            };
            timer.Start();
            var result = _form.ShowDialog();
            if (failure != null)
            {
                throw new Exception("The check failed while the form was shown.", failure);
            }
            return result;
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

            Assert.Null(ConfigureDampers());
            var result = ShowMappingForm(form =>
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

            Assert.Equal(DialogResult.OK, result);
            var stored = MappingPersistance.ReadDampertMappingInfoForDocument(_doc).MappingElementsInfo;
            Assert.Equal(new[] { (wall200.UniqueId, ConnectorProfileType.Round, round.Id.Value), (wall300.UniqueId, ConnectorProfileType.Rectangular, rectangular.Id.Value) },
                         stored.Select(m => (m.HostTypeUniqueId, m.ConnectorShape, m.ElementTypeId)).OrderBy(m => m.Item3 == round.Id.Value ? 0 : 1));

            // The next open shows the stored mapping.
            Assert.Null(ConfigureDampers());
            var table = _form.bidData.BidDataHolder.DT;
            var row200 = table.Rows.Cast<DataRow>().Single(r => ((ElementInfoCS)r["ElementInfoCS"]).Element == wall200);
            Assert.Equal(round.Id.Value, ((MappingElementInfo)row200["Round"]).ElementTypeId);
            Assert.Equal(DBNull.Value, row200["Rectangular"]);
        }

        [Fact]
        public void NoDamperTypes_OrNoneWithConnectors_OrNoHostTypes_EndInTheirMessage_AndNoForm()
        {
            Assert.Equal("messageNoSupportedHostElements", ConfigureDampers());

            AddWallType(_doc, "Generic - 200mm");
            Assert.Equal("messageNoDuctAccesoriesWereFound", ConfigureDampers());

            AddDamperFamily("Access Panel", null, "600x600");
            Assert.Equal("messageNoDuctAccesoriesWereFound", ConfigureDampers());
            Assert.Null(_form);
            Assert.Empty(Application.OpenForms.OfType<FormDampersConfiguration>());
            Assert.All(new[] { "messageNoSupportedHostElements", "messageNoDuctAccesoriesWereFound", "cFireDumpersMappingConfig" },
                       key => Assert.NotEqual("", CutOpeningMui.GetString(key)));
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

            Assert.Null(ConfigureDampers());
            Assert.Equal(new[] { "Category", "Name" }, _form.bidData.BidDataHolder.FormDefaultParameters);

            ApplicationData.SerializeXmlWithPath(new List<string> { "Name" }, Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), GlobalParametersOpenings.FileSpParameterDampersConfiguration));
            Assert.Null(ConfigureDampers());
            Assert.False(_form.bidData.BidDataHolder.DT.Columns.Contains("Category"));
            Assert.Equal(new[] { "Category", "Name" }, _form.bidData.BidDataHolder.FormDefaultGrouping);
        }
    }
}

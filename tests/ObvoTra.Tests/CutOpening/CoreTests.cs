using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.Commands;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.ElementExtentions;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The add-in's commands as Revit starts them, and Core's jobs from behind the licence check
    /// (<see cref="Core.StartProtected"/>): a wall crossed by two ducts, with the library's opening families.
    /// </summary>
    [Collection("ApplicationData")]
    public class CoreTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Document _doc = new Document();
        private readonly UIApplication _uiApp;
        private readonly Element _wall, _duct1, _duct2;

        public CoreTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _folder);
            _wall = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls), Name = "Wall", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, -0.5, 0), Max = new XYZ(20, 0.5, 10) } });
            _duct1 = AddDuct(5);
            _duct2 = AddDuct(6.2);
            _uiApp = new UIApplication(_doc);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        private Element AddDuct(double x)
        {
            var duct = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_DuctCurves), Name = "Duct" });
            duct.Location = new LocationCurve(Line.CreateBound(new XYZ(x, -5, 3), new XYZ(x, 5, 3)));
            duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).Set(1.0);
            duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).Set(0.5);
            return duct;
        }

        /// <summary>
        /// A chosen configuration with modal dialogs, so that Pro commands run.
        /// </summary>
        private void SelectConfiguration()
        {
            var config = new ConfigurationVM();
            config.Persist();
            new RepositoryManagerFactory<ConfigurationVM>().Create(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), null, new DefaultInterferenceConfigFactory()).SetCurrent(config);
        }

        /// <summary>
        /// Runs the action; each dialog it opens is answered: the openings form with OK (and closed if it stays),
        /// a question with the answer, anything else closed. Gives the texts of the dialogs.
        /// </summary>
        private static List<string> Answering(Action action, string answer = "Yes")
        {
            var seen = new List<string>();
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 150 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && known.Contains(f) && f is FormInsertModifyOpenings && f.Modal).ToList())
                {
                    dialog.BeginInvoke(new Action(dialog.Close));
                }
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !known.Contains(f)).ToList())
                {
                    known.Add(dialog);
                    var controls = All(dialog).ToList();
                    // A message box keeps its text in a field of its own.
                    seen.Add(string.Join(" ", new[] { dialog.Text }.Concat(dialog.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)))));
                    var yes = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    Button button = dialog is FormInsertModifyOpenings openings ? openings.bidData.ButtonOK : yes;
                    dialog.BeginInvoke(new Action(() =>
                    {
                        if (button != null)
                        {
                            button.PerformClick();
                        }
                        else
                        {
                            dialog.Close();
                        }
                    }));
                }
            };
            timer.Start();
            action();
            timer.Stop();
            Application.DoEvents();
            return seen;
        }

        private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        private Result Run(string action, string answer = "Yes")
        {
            var core = new Core { uiApp = _uiApp, action = action };
            Answering(core.StartProtected, answer);
            return core.Result;
        }

        private List<FamilyInstance> Openings() => new FilteredElementCollector(_doc).OfClass(typeof(FamilyInstance)).ToElements().Cast<FamilyInstance>().ToList();

        private List<ElementPair> Stored() => ElementPairCollection.ExtractExistingPairsFromDocument(new DocumentContainer(_uiApp));

        /// <summary>
        /// The two ducts' pairs in a file, inserted through the insert/modify form as cOpenings does after its file browser.
        /// </summary>
        private void InsertOpenings()
        {
            string file = Path.Combine(_folder, "pairs.xml");
            using (var stream = File.Create(file))
            {
                new XmlSerializer(typeof(ElementPairCollection)).Serialize(stream, new ElementPairCollection(new[] { _duct1, _duct2 }.Select(d => new ElementPair
                {
                    CuttingElement = new CuttingElement { Id = d.Id.Value },
                    HostElement = new HostElement { Id = _wall.Id.Value },
                    PairStateType = ElementChangeType.Add,
                    CutOffset = 0.1
                }).ToList()));
            }
            string library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library", "Metric");
            var names = ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies.SelectedOpeningFamilyNames.OpenConfig(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), DisplayUnit.METRIC);
            names.ExtractAvailableFamiliesAndCheckSelected(library);
            var manager = new InsertModifyOpeningsShowManger(_uiApp, null, file);
            Assert.True(manager.InitFormData(names, library, false));
            Answering(() => manager.ShowInsertModifyOpeningsForm(false));
            manager.formInsertModifyOpenings.Dispose();
            Assert.Equal(2, Openings().Count);
        }

        [Fact]
        public void Command_RefusedByTheLicence_RunsNothing()
        {
            SelectConfiguration();
            InsertOpenings();
            string message = "";

            List<string> dialogs = Answering(() => new DeleteAllOpeningsCommand().Execute(new ExternalCommandData(_uiApp), ref message, new ElementSet()));

            Assert.Empty(dialogs);
            Assert.Equal(2, Openings().Count);
            Assert.Equal(2, Stored().Count);
        }

        [Fact]
        public void ProWithoutChosenConfiguration_StopsWithItsMessage_BeforeAnyChange()
        {
            InsertOpenings();
            var core = new Core { uiApp = _uiApp, action = "cDeleteAllOpenings" };

            List<string> dialogs = Answering(core.StartProtected);

            Assert.Equal(Result.Cancelled, core.Result);
            Assert.Contains(CutOpeningMui.GetString("messagePleaseRunConfiguration"), Assert.Single(dialogs));
            Assert.Equal(2, Openings().Count);
        }

        [Fact]
        public void Revision_UpdatesTheOpeningOfAMovedDuct()
        {
            SelectConfiguration();
            InsertOpenings();
            _duct1.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 2), new XYZ(8, 5, 2)));

            Assert.Equal(Result.Succeeded, Run("commandMepOpeningsRevision"));

            Assert.Contains(Openings(), o => ((LocationPoint)o.Location).Point.IsAlmostEqualTo(new XYZ(8, 0, 2)));
            Assert.Equal(2, Openings().Count);
        }

        [Fact]
        public void DeleteAll_AfterYes_DeletesTheOpeningsAndTheirPairs_AndWithNoneStoredOnlyTells()
        {
            SelectConfiguration();
            InsertOpenings();

            Assert.Equal(Result.Succeeded, Run("cDeleteAllOpenings"));
            Assert.Empty(Openings());
            Assert.Empty(Stored());

            Assert.Equal(Result.Cancelled, Run("cDeleteAllOpenings"));
        }

        [Fact]
        public void JoinUnjoin_JoinsTheSelectedOpenings_ThenSplitsTheJoinedOne()
        {
            SelectConfiguration();
            InsertOpenings();
            _uiApp.ActiveUIDocument.Selection.SetElementIds(Openings().Select(o => o.Id).ToList());

            Assert.Equal(Result.Succeeded, Run("CommandJoinUnjoinOpenings"));
            var joined = Assert.Single(Openings());

            _uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { joined.Id });
            Assert.Equal(Result.Succeeded, Run("CommandJoinUnjoinOpenings"));
            Assert.Equal(2, Openings().Count);
        }

        [Fact]
        public void StructuralOpenings_InsertOpeningsInTheStructuralWallBehindTheWallOpenings()
        {
            SelectConfiguration();
            InsertOpenings();
            var structural = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls), Name = "Structural", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0.6, 0), Max = new XYZ(20, 1.4, 10) } });
            structural.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT).Set(1);
            StructuralOpeningsSettings.ConstructRepository().Save(new InsertOpeningsSettings { MaximumDistanceBetweenArchAndStruct = 0.2 });

            Assert.Equal(Result.Succeeded, Run("cStructuralOpenings"));

            Assert.Equal(2, Openings().Count(o => o.Host == structural));
        }

        [Fact]
        public void CancelledJob_RollsBackTheGroup_AndLeavesTheDocumentAsItWas()
        {
            SelectConfiguration();
            InsertOpenings();
            var before = new FilteredElementCollector(_doc).OfClass(typeof(Element)).ToElements();

            Assert.Equal(Result.Cancelled, Run("cDeleteAllOpenings", "No"));

            Assert.Equal(before, new FilteredElementCollector(_doc).OfClass(typeof(Element)).ToElements());
            Assert.Equal(2, Stored().Count);
        }
    }
}

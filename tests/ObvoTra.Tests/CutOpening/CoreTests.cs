using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.Commands;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.Revit.FramingDimensioning.Plugin.Providers;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The add-in's commands as Revit starts them, and Core's jobs from behind the licence check
    /// (<see cref="Core.StartProtected"/>): a wall crossed by two ducts, with the library's opening families.
    /// </summary>
    [Collection("ApplicationData")]
    public class CoreTests : OpeningsScene
    {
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
                    seen.Add(dialog.Text + " " + TextOf(dialog));
                    var yes = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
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

        private Result Run(string action, string answer = "Yes", List<string> dialogs = null)
        {
            var core = new Core { uiApp = _uiApp, action = action };
            List<string> seen = Answering(core.StartProtected, answer);
            dialogs?.AddRange(seen);
            return core.Result;
        }

        [Fact]
        public void Command_RefusedByTheLicence_RunsNothing()
        {
            SelectConfiguration();
            InsertBoth();
            string message = "";

            List<string> dialogs = Answering(() => new DeleteAllOpeningsCommand().Execute(new ExternalCommandData(_uiApp), ref message, new ElementSet()));

            Assert.Empty(dialogs);
            Assert.Equal(2, Openings().Count);
            Assert.Equal(2, Stored().Count);
        }

        [Fact]
        public void ProWithoutChosenConfiguration_StopsWithItsMessage_BeforeAnyChange()
        {
            InsertBoth();
            var core = new Core { uiApp = _uiApp, action = "cDeleteAllOpenings" };

            List<string> dialogs = Answering(core.StartProtected);

            Assert.Equal(Result.Cancelled, core.Result);
            Assert.Contains(CutOpeningMui.GetString("messagePleaseRunConfiguration"), Assert.Single(dialogs));
            Assert.Equal(2, Openings().Count);
        }

        [Fact]
        public void Revision_UpdatesTheOpeningOfAMovedDuct_AtOk_AfterModelessRunsOfTheDampersAndOfItsOwnDomain()
        {
            SelectConfiguration(true);
            InsertBoth();
            Run("commandInsertUpdateFireDampers");
            Assert.Equal(Result.Cancelled, Run("commandMepOpeningsRevision"));
            SelectConfiguration();
            _duct1.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 2), new XYZ(8, 5, 2)));

            Assert.Equal(Result.Succeeded, Run("commandMepOpeningsRevision"));

            Assert.Contains(Openings(), o => ((LocationPoint)o.Location).Point.IsAlmostEqualTo(new XYZ(8, 0, 2)));
            Assert.Equal(2, Openings().Count);
        }

        [Fact]
        public void DeleteAll_AfterYes_DeletesTheOpeningsAndTheirPairs_AndWithNoneStoredOnlyTells()
        {
            SelectConfiguration();
            InsertBoth();

            var dialogs = new List<string>();
            Assert.Equal(Result.Succeeded, Run("cDeleteAllOpenings", dialogs: dialogs));
            Assert.StartsWith("Delete All Openings Are you sure you want to delete all openings", Assert.Single(dialogs));
            Assert.Empty(Openings());
            Assert.Empty(Stored());

            dialogs.Clear();
            Assert.Equal(Result.Cancelled, Run("cDeleteAllOpenings", dialogs: dialogs));
            Assert.Contains("There are no inserted openings", Assert.Single(dialogs));
        }

        [Fact]
        public void JoinUnjoin_JoinsTheSelectedOpenings_ThenSplitsTheJoinedOne()
        {
            SelectConfiguration();
            InsertBoth();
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
            InsertBoth();
            var structural = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls), Name = "Structural", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0.6, 0), Max = new XYZ(20, 1.4, 10) } });
            structural.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT).Set(1);
            StructuralOpeningsSettings.ConstructRepository().Save(new InsertOpeningsSettings { MaximumDistanceBetweenArchAndStruct = 0.2 });

            Assert.Equal(Result.Succeeded, Run("cStructuralOpenings"));

            Assert.Equal(2, Openings().Count(o => o.Host == structural));
        }

        [Fact]
        public void SmartDimensions_OnAFreshDataFolder_ListTheShippedConfiguration_AndTheMenuMeasuresTheSelectedWallOnIdling()
        {
            SelectConfiguration();
            _doc.AddElement(new DimensionType { Name = "Linear - 2.5mm Arial" });
            var wall = _doc.AddElement(new Wall { Category = new Category(BuiltInCategory.OST_Walls), Location = new LocationCurve(Line.CreateBound(new XYZ(0, 3, 0), new XYZ(12, 3, 0))) });
            _uiApp.ActiveUIDocument.ActiveView = _doc.AddElement(new Autodesk.Revit.DB.View());
            _uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { wall.Id });

            Run("cSmartDimensions");
            var menu = new SmartDimensionsAsyncMainViewVM(Core.GetPathWithoutMetricImperialPrefix(), _uiApp);
            Assert.Equal("Wall Length", Assert.Single(menu.Configurations).Name);
            Action stop = menu.StartModelessQueue();
            menu.QueueMeasureSelectedElements();
            Assert.Empty(menu.CreatedDimensions);
            _uiApp.RaiseIdling();
            stop();

            Assert.Equal(12, Assert.Single(menu.CreatedDimensions).Value.Value, 9);
        }

        [Fact]
        public void CancelledJob_RollsBackTheGroup_AndLeavesTheDocumentAsItWas()
        {
            SelectConfiguration();
            InsertBoth();
            var before = new FilteredElementCollector(_doc).OfClass(typeof(Element)).ToElements();

            Assert.Equal(Result.Cancelled, Run("cDeleteAllOpenings", "No"));

            Assert.Equal(before, new FilteredElementCollector(_doc).OfClass(typeof(Element)).ToElements());
            Assert.Equal(2, Stored().Count);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.GlobalConstants;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// Openings inserted, updated, deleted, joined, unjoined and exported through the insert/modify form, as
    /// cOpenings and commandMepOpeningsRevision start it: a wall 1 ft thick along X crossed by two
    /// rectangular ducts (1 × 0.5 ft) at x = 5 and x = 6.2, a cut offset of 0.1 ft, and the library's
    /// opening families.
    /// </summary>
    [Collection("ApplicationData")]
    public class InsertModifyOpeningsTests : OpeningsScene
    {
        [Fact]
        public void Ok_OnFileOfTwoNewPairs_InsertsTwoSizedOpeningsStoresThePairs_AndAsksForANewFile()
        {
            Open(WritePairs(_duct1, _duct2));
            Assert.Equal(4, _form.bidData.dataGridView.Rows.Count);
            Assert.Equal(new[] { "CO_Opening_Rectangular", "CO_Opening_Round" },
                         new[] { Constants.RectangularOpeningFamilyPath, Constants.RoundOpeningFamilyPath }.Select(Path.GetFileNameWithoutExtension));

            int dialogs = AnsweringDialogs(() => _form.bidData.ButtonOK.PerformClick());

            Assert.Equal(2, dialogs);
            Assert.True(_form.IsDisposed || !_form.Visible);
            var openings = Openings();
            Assert.Equal(2, openings.Count);
            Assert.All(openings, o => Assert.Equal((long)BuiltInCategory.OST_DuctAccessory, o.Category.Id.Value));
            Assert.True(PointOf(openings[0]).IsAlmostEqualTo(new XYZ(5, 0, 3)));
            Assert.True(PointOf(openings[1]).IsAlmostEqualTo(new XYZ(6.2, 0, 3)));
            var o1 = openings[0];
            Assert.Equal((1.2, 0.7, 1.0), (Math.Round(o1.LookupParameter("Width").AsDouble(), 9), Math.Round(o1.LookupParameter("Height").AsDouble(), 9), Math.Round(o1.LookupParameter("Depth").AsDouble(), 9)));
            Assert.Equal(("D", "Rectangular", 914.4), (o1.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString(), o1.LookupParameter("CO_Shape").AsString(), Math.Round(o1.LookupParameter("CO_Elevation").AsDouble() * 304.8, 6)));
            Assert.False(string.IsNullOrEmpty(o1.LookupParameter("CO_DateCreated").AsString()));

            var stored = Stored();
            Assert.Equal(openings.Select(o => o.Id.Value).OrderBy(i => i), stored.Select(p => p.OpeningId).OrderBy(i => i));
            Assert.All(stored, p => Assert.Equal(ElementChangeType.None, p.PairStateType));
            Assert.Equal(1.2, stored[0].InsertedDimentions.WidthOrInnerDiameter, 9);
        }

        [Fact]
        public void Ok_AfterTheDuctMoved_SameFileUpdatesTheOpening_AndLeavesTheOtherWhereItIs()
        {
            InsertBoth();
            var before = Openings().Select(o => o.Id).ToList();
            _duct1.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 2), new XYZ(8, 5, 2)));

            Open(WritePairs(_duct1, _duct2));
            Assert.Empty(_form.bidData.COData.ReadPairs);
            Assert.Equal(new[] { true, false }, _form.bidData.COData.InsertedPairs.OrderBy(p => p.CuttingElement.Id).Select(p => p.UpdateRequiredForOpening));
            AnsweringDialogs(() => _form.buttonAgreeAndProceed_Click(null, EventArgs.Empty));

            var openings = Openings();
            Assert.Equal(before.OrderBy(i => i.Value), openings.Select(o => o.Id).OrderBy(i => i.Value));
            Assert.True(PointOf(openings[0]).IsAlmostEqualTo(new XYZ(6.2, 0, 3)));
            Assert.True(PointOf(openings[1]).IsAlmostEqualTo(new XYZ(8, 0, 2)));
            Assert.Equal(8, Stored().Single(p => p.CuttingElement.Id == _duct1.Id.Value).InsertedPoint.X, 9);
        }

        [Fact]
        public void Revision_WithoutFile_DeletesTheOpeningOfAGoneDuct_ReinsertsADeletedOpening_AndIsSucceeded()
        {
            InsertBoth();
            var openings = Openings();
            _doc.Delete(_duct1.Id);
            _doc.Delete(openings[1].Id);
            int dialogs = 0;
            var manager = new InsertModifyOpeningsShowManger(_uiApp, null, "");
            Assert.True(manager.InitFormData(FamilyNames(_library), _library, true));
            _form = manager.formInsertModifyOpenings;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Assert.Null(_form.bidData.Controls.Find("tableLayoutBrowseAndLegend", true).FirstOrDefault());
                dialogs = AnsweringDialogs(() => _form.bidData.ButtonOK.PerformClick());
                _form.Close();
            };
            timer.Start();

            Assert.Equal(Result.Succeeded, manager.ShowInsertModifyOpeningsForm(true));

            Assert.Equal(1, dialogs);
            Assert.False(openings[0].IsValidObject);
            var reinserted = Openings().Single();
            Assert.True(PointOf(reinserted).IsAlmostEqualTo(new XYZ(6.2, 0, 3)));
            Assert.Equal(new[] { (_duct2.Id.Value, reinserted.Id.Value) }, Stored().Select(p => (p.CuttingElement.Id, p.OpeningId)));
        }

        [Fact]
        public void Join_GivesOneOpeningCoveringBoth_AndUnjoinGivesThemBack()
        {
            InsertBoth();
            Open(null, true);
            _form.bidData.dataGridView.SelectAll();

            _form.JoinOpenings_Click(null, EventArgs.Empty);

            var joined = Openings().Single();
            Assert.True(PointOf(joined).IsAlmostEqualTo(new XYZ(5.6, 0, 3)));
            Assert.Equal(2.4, joined.LookupParameter("Width").AsDouble(), 9);
            var pair = Stored().Single();
            Assert.IsType<CombinedCuttingElement>(pair.CuttingElement);
            Assert.Equal(new[] { _duct1.Id.Value, _duct2.Id.Value }, pair.SubElementPairs.Select(p => p.CuttingElement.Id).OrderBy(i => i));
            Assert.Equal(3, _form.bidData.dataGridView.Rows.Count);

            _form.bidData.dataGridView.SelectAll();
            _form.UnjointOpenings_Click(null, EventArgs.Empty);

            Assert.False(joined.IsValidObject);
            Assert.Equal(new[] { 5.0, 6.2 }, Openings().Select(o => Math.Round(PointOf(o).X, 9)));
            Assert.Equal(2, Stored().Count(p => !p.IsJoined && p.OpeningId != 0));
            Assert.Equal(6, _form.bidData.dataGridView.Rows.Count);
        }

        [Fact]
        public void Export_WritesStoredPairsInStateNoneAsBackhostCutouts_AndWithoutThemOnlyTellsWhy()
        {
            Open(WritePairs(_duct1));
            Assert.Equal(1, AnsweringDialogs(() => _form.buttonExport_Click(null, EventArgs.Empty), "unused.xml"));
            Assert.False(File.Exists(Path.Combine(_folder, "unused.xml")));

            InsertBoth();
            Open(WritePairs(_duct1, _duct2));
            string file = Path.Combine(_folder, "export.xml");

            Assert.Equal(2, AnsweringDialogs(() => _form.buttonExport_Click(null, EventArgs.Empty), file));

            var exported = ReadPairs(file);
            Assert.Equal(new[] { _duct1.Id.Value, _duct2.Id.Value }, exported.ElementPairs.Select(p => p.CuttingElement.Id).OrderBy(i => i));
            Assert.All(exported.ElementPairs, p => Assert.Equal((ElementChangeType.Add, OpeningType.BackhostOpeningCutout), (p.PairStateType, p.OpeningStatus)));
            Assert.All(_form.bidData.COData.InsertedPairs, p => Assert.Equal((ElementChangeType.None, OpeningType.Undefined), (p.PairStateType, p.OpeningStatus)));
        }

        [Fact]
        public void InitFormData_IsFalseForAFileWithoutPairs_AndForARevisionWithoutStoredPairs()
        {
            var manager = new InsertModifyOpeningsShowManger(_uiApp, null, WritePairs());
            Assert.False(manager.InitFormData(FamilyNames(_library), _library, false));
            manager.formInsertModifyOpenings.Dispose();

            manager = new InsertModifyOpeningsShowManger(_uiApp, null, "");
            Assert.False(manager.InitFormData(FamilyNames(_library), _library, true));
            manager.formInsertModifyOpenings.Dispose();
        }

        [Fact]
        public void WithoutOpeningFamilies_TheLibraryCheckFails_AndOkInsertsNothingAndStoresNothing()
        {
            string library = Path.Combine(_folder, "Library");
            Directory.CreateDirectory(Path.Combine(library, "Openings"));
            Assert.False(SelectedOpeningFamilyNames.OpenConfig(_folder, DisplayUnit.METRIC).ExtractAvailableFamiliesAndCheckSelected(library));
            foreach (string family in Directory.GetFiles(Path.Combine(_library, "Openings")))
            {
                File.Copy(family, Path.Combine(library, "Openings", Path.GetFileName(family)));
            }

            Open(WritePairs(_duct1), false, library);
            Directory.Delete(Path.Combine(library, "Openings"), true);

            int dialogs = AnsweringDialogs(() => _form.buttonAgreeAndProceed_Click(null, EventArgs.Empty));

            Assert.Equal(0, dialogs);

            Assert.Empty(Openings());
            Assert.Empty(new FilteredElementCollector(_doc).OfClass(typeof(Family)).ToElements());
            Assert.Empty(Stored());
            Assert.Equal(2, _form.bidData.dataGridView.Rows.Count);
        }
    }
}

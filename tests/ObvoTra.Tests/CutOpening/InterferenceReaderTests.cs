using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.OpeningInterferenceReader;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The interference report read into the openings grid, as Core.InvokeReaderForm starts it: a wall
    /// crossed by a duct, a floor crossed by a pipe, and a stored pair of a pipe through the wall with its
    /// opening. The form runs beside Revit (modeless), shown on the host's Idling.
    /// </summary>
    [Collection("ApplicationData")]
    public class InterferenceReaderTests : OpeningsScene
    {
        private new readonly Element _wall;
        private readonly Element _duct, _floor, _pipe, _pipe2, _opening;

        public InterferenceReaderTests() : base(false)
        {
            _wall = Add(BuiltInCategory.OST_Walls, "Generic - 200mm");
            _duct = Add(BuiltInCategory.OST_DuctCurves, "Rectangular Duct");
            _floor = Add(BuiltInCategory.OST_Floors, "Generic 300");
            _pipe = Add(BuiltInCategory.OST_PipeCurves, "Standard");
            _pipe2 = Add(BuiltInCategory.OST_PipeCurves, "Standard");
            _opening = Add(BuiltInCategory.OST_Walls, "Opening");
        }

        private Element Add(BuiltInCategory category, string name) => _doc.AddElement(new Element { Category = new Category(category), Name = name });

        private string WriteReport(params (Element a, long b)[] clashes)
        {
            string rows = string.Concat(clashes.Select((c, i) =>
                $"<tr><td>{i + 1}</td><td>{c.a.Category.Name} : Family : {c.a.Name} : id {c.a.Id}</td><td>Other : Family : Type : id {c.b}</td></tr>\n"));
            string path = Path.Combine(_folder, "report.html");
            File.WriteAllText(path, "<html><body><table>\n<tr><td></td><td><b>A</b></td><td><b>B</b></td></tr>\n" + rows + "</table></body></html>");
            return path;
        }

        private string StandardReport() => WriteReport((_wall, _duct.Id.Value), (_pipe, _floor.Id.Value), (_wall, 999), (_pipe2, _wall.Id.Value));

        private void StorePipeThroughWall()
        {
            ElementPairCollection.SavePairs(_doc, new List<ElementPair>
            {
                new ElementPair { CuttingElement = new CuttingElement { Id = _pipe2.Id.Value }, HostElement = new HostElement { Id = _wall.Id.Value }, OpeningId = _opening.Id.Value }
            });
        }

        /// <summary>
        /// What the browse window hands to Core.InvokeReaderForm.
        /// </summary>
        private ModelDataAnalyzer ReadReport(string path)
        {
            var coCore = new CoBimCoreManager(_uiApp);
            return new NewPairsParser(coCore).CreateModelData(new MepHtmlParser(coCore).ReadPairs(path));
        }

        /// <summary>
        /// Core.InvokeReaderForm with no configuration, so the form is modal; the check runs while it is shown,
        /// then the form is closed.
        /// </summary>
        private void ShowReader(ModelDataAnalyzer modelData, string path, Action<FormHtmlReader> whileShown) =>
            WhileShown(() => Core.InvokeReaderForm(_uiApp, modelData, null, path, ""), whileShown);

        [Fact]
        public void Report_GivesCuttingElementHostPairs_ReportsMissingIds_AndLeavesOutStoredPairs()
        {
            StorePipeThroughWall();
            string path = WriteReport((_wall, _duct.Id.Value), (_pipe, _floor.Id.Value), (_wall, 999), (_wall, _floor.Id.Value), (_duct, _wall.Id.Value), (_pipe2, _wall.Id.Value));
            var coCore = new CoBimCoreManager(_uiApp);
            var parser = new MepHtmlParser(coCore);

            var pairs = parser.ReadPairs(path);

            Assert.Equal(new[] { (_duct.Id.Value, _wall.Id.Value), (_pipe.Id.Value, _floor.Id.Value), (_pipe2.Id.Value, _wall.Id.Value) },
                         pairs.Select(p => (p.CuttingElement.Id, p.HostElement.Id)).ToArray());
            Assert.All(pairs, p => Assert.Equal(ElementChangeType.Add, p.PairStateType));
            Assert.Same(_duct, pairs[0].CuttingElement.oElement);
            Assert.Equal(2, parser.Report.Count);
            Assert.Contains("999", parser.Report[0]);
            Assert.Contains(_floor.Id.ToString(), parser.Report[1]);

            var modelData = new NewPairsParser(coCore).CreateModelData(pairs);
            Assert.Equal(2, modelData.ReadPairs.Count);
            Assert.Equal(_pipe2.Id.Value, modelData.InsertedPairs.Single().CuttingElement.Id);
        }

        [Fact]
        public void ReaderForm_ShowsRowsOfReadAndStoredPairs_TreeByCuttingElement_AndSelectsThemInRevit()
        {
            StorePipeThroughWall();
            string path = StandardReport();

            ShowReader(ReadReport(path), path, form =>
            {
                Assert.True(form.Visible);
                Assert.Equal("Read Interference Check Data", form.Text);
                Assert.Equal("Save", form.bidData.ButtonOK.Text);
                var grid = form.bidData.dataGridView;
                Assert.Equal(7, grid.Rows.Count);
                Assert.Equal(3, grid.GetDistinctPairGuidsCount());
                Assert.False(grid.Columns[GlobalParametersOpenings.ColumnNamePairGuid].Visible);
                Assert.False(grid.Columns.Contains("Mark"));
                var colors = grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor).ToList();
                Assert.Equal(4, colors.Count(c => c == System.Drawing.Color.LightGreen));

                var root = form.bidData.treeView.Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { _pipe2, _duct, _pipe }.Select(e => $"{e.Category.Name} : {e.Name} : {e.Id}"),
                             root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { _duct.Id, _wall.Id, _pipe.Id, _floor.Id, _pipe2.Id, _opening.Id }.OrderBy(i => i.Value),
                             _uiApp.ActiveUIDocument.Selection.GetElementIds().OrderBy(i => i.Value));
                Assert.Contains(form.bidData.Controls.Find("tableLayoutBrowseAndLegend", true), c => true);

                form.bidData.TreeViewMenu.ReverseTree();
                Assert.Equal(new[] { _wall, _floor }.Select(e => $"{e.Category.Name} : {e.Name} : {e.Id}"),
                             form.bidData.treeView.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.True(ObvoTra.CutOpening.Structural.Persistance.ReadElementsLastTreeViewController.GetLastSettings().Reversed);
            });
        }

        [Fact]
        public void Ok_SavesThePairsOfTheVisibleRowsWithEdits_AndTheyReadBack()
        {
            StorePipeThroughWall();
            string path = StandardReport();
            string file = Path.Combine(_folder, "pairs.xml");
            int dialogs = 0;
            ShowReader(ReadReport(path), path, form =>
            {
                var ductNode = form.bidData.treeView.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.EndsWith(" : " + _duct.Id));
                form.bidData.treeView.SelectedNode = ductNode;
                Assert.Equal(2, form.bidData.dataGridView.Rows.Count);
                form.bidData.dataGridView.Rows[0].Cells["MarkingValue"].Value = "D-1";
                dialogs = AnsweringDialogs(form.bidData.ButtonOK.PerformClick, file);
            });

            Assert.Equal(2, dialogs);
            var pair = ReadPairs(file).ElementPairs.Single();
            Assert.Equal((_duct.Id.Value, _wall.Id.Value, ElementChangeType.Add, "D-1"),
                         (pair.CuttingElement.Id, pair.HostElement.Id, pair.PairStateType, pair.MarkingValue));
        }

        [Fact]
        public void Ok_WithEmptyGrid_OpensNoDialogAndWritesNothing()
        {
            string path = WriteReport((_wall, 999));
            ShowReader(ReadReport(path), path, form =>
            {
                Assert.Equal(0, form.bidData.dataGridView.Rows.Count);
                Assert.Equal(0, AnsweringDialogs(form.bidData.ButtonOK.PerformClick, Path.Combine(_folder, "pairs.xml")));
            });
            Assert.False(File.Exists(Path.Combine(_folder, "pairs.xml")));
        }

        [Fact]
        public void ModalReader_AfterAReaderRunBesideRevit_SelectsThePickedRowInRevit()
        {
            SelectConfiguration(true);
            new Core { uiApp = _uiApp, action = "commandReadElements" }.StartProtected();
            SelectConfiguration();
            string path = WriteReport((_wall, _duct.Id.Value), (_pipe, _floor.Id.Value));

            WhileShown<FormHtmlReader>(() => Core.InvokeReaderForm(_uiApp, ReadReport(path), ConfigurationVM.GetCurrentConfig(), path, ""), form =>
            {
                var grid = form.bidData.dataGridView;
                var row = grid.Rows[grid.Rows.Count - 1];
                grid.ClearSelection();
                row.Selected = true;
                Assert.Equal(new[] { BidDataUtils.GetElementInfoFromDataGridRow(row).Element.Id }, _uiApp.ActiveUIDocument.Selection.GetElementIds());
            });
        }
    }

    internal static class ReaderGridTestExtensions
    {
        public static int GetDistinctPairGuidsCount(this DataGridView grid) =>
            ObvoTra.CutOpening.Structural.Services.TableBuilderHelper.DataGridViewPairExtensions.GetDistinctPairGuids(grid).Count;
    }
}

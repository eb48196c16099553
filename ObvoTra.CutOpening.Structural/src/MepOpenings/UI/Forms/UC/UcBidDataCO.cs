using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObvoTra.Common.Excecutors.AppDomainBasedStatic;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.BuisnessLogic.BidData;
using ObvoTra.CutOpening.Structural.Forms.MenuControllers;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;
using ObvoTra.Revit.Extentions.BIDGUI.CommandsController;
using ObvoTra.Revit.Extentions.BIDGUI.Interfaces;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC
{
    /// <summary>
    /// The openings grid: a tree of the pairs beside a grid of their elements, with OK, Cancel and
    /// select-categories buttons below. Cell (0,0) of tableLayoutPanelMainControl is left for the form's
    /// own strip (file selection, legend).
    /// </summary>
    public partial class UcBidDataCO : UserControl
    {
        public TableLayoutPanel tableLayoutPanelMainControl;
        public SplitContainer splitContainerTreeAndDataGridView;
        public TreeView treeView;
        public DataGridView dataGridView;
        public Button ButtonOK;
        public Button ButtonCancel;
        public Button ButtonSelectCategories;
        private FlowLayoutPanel _buttonsPanel;
        private bool _showHostRows = true;
        private List<string> _treeRows;

        /// <summary>
        /// Selects the grid's elements in Revit; null until the content controllers are set up.
        /// </summary>
        public ElementViewControl _elementViewControl;

        public event EventHandler OKClick;
        public event EventHandler CancelClick;

        public UcBidDataCO()
        {
            treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            splitContainerTreeAndDataGridView = new SplitContainer { Dock = DockStyle.Fill, Name = "splitContainerTreeAndDataGridView" };
            splitContainerTreeAndDataGridView.Panel1.Controls.Add(treeView);
            splitContainerTreeAndDataGridView.Panel2.Controls.Add(dataGridView);

            ButtonOK = new Button { Name = "ButtonOK", Text = "OK", AutoSize = true };
            ButtonCancel = new Button { Name = "ButtonCancel", Text = "Cancel", AutoSize = true };
            ButtonSelectCategories = new Button { Name = "ButtonSelectCategories", Text = "Select Categories", AutoSize = true };
            ButtonOK.Click += (sender, e) => OKClick?.Invoke(sender, e);
            ButtonCancel.Click += (sender, e) => CancelClick?.Invoke(sender, e);
            _buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            _buttonsPanel.Controls.Add(ButtonCancel);
            _buttonsPanel.Controls.Add(ButtonOK);
            _buttonsPanel.Controls.Add(ButtonSelectCategories);

            tableLayoutPanelMainControl = new TableLayoutPanel { Name = "tableLayoutPanelMainControl", Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            tableLayoutPanelMainControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tableLayoutPanelMainControl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelMainControl.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tableLayoutPanelMainControl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelMainControl.Controls.Add(splitContainerTreeAndDataGridView, 0, 1);
            tableLayoutPanelMainControl.Controls.Add(_buttonsPanel, 0, 2);
            Controls.Add(tableLayoutPanelMainControl);

            BidDataHolder = new BidDataHolder(dataGridView);
        }

        [Browsable(false)]
        public BidDataHolder BidDataHolder { get; }

        public ModelDataAnalyzer COData { get; set; }
        public ConfigurationVM CONFIG { get; set; }
        public DocumentContainer DocumentHolder { get; set; }
        public string ModelessDomainName { get; set; }
        public string LibraryLocation { get; set; }
        public TreeViewContexMenu TreeViewMenu { get; set; }
        public ITreeViewController ITreeViewController { get; set; }
        public BidDataCommandsController CommandsController { get; private set; }

        /// <summary>
        /// The grid; the name the export uses.
        /// </summary>
        public DataGridView DGV => dataGridView;

        /// <summary>
        /// Lets the user select rows of several elements, of any categories, at once.
        /// </summary>
        public bool AllowMultiCategory
        {
            get => dataGridView.MultiSelect;
            set => dataGridView.MultiSelect = value;
        }

        /// <summary>
        /// Columns the grid is sorted by in place of the holder's default grouping; null keeps the default.
        /// </summary>
        public List<string> GroupFields { get; set; }

        /// <summary>
        /// The pair GUIDs of the tree node the user picked; only their rows are shown. Null shows all rows.
        /// </summary>
        public List<string> TreeRows
        {
            get => _treeRows;
            set
            {
                _treeRows = value;
                ApplyRowFilter();
            }
        }

        /// <summary>
        /// Text of the tree's root node.
        /// </summary>
        public string TreeViewRootName { get; set; }

        /// <summary>
        /// The first control of that name inside the control; null when there is none.
        /// </summary>
        public Control GetControlByName(string name)
        {
            return Controls.Find(name, true).FirstOrDefault();
        }

        public void InitializeCommandsManager(BidDataCommandsController commandsController)
        {
            CommandsController = commandsController;
            if (commandsController != null)
            {
                dataGridView.ContextMenuStrip = commandsController.Menu;
                // The commands work on the selected rows, so they are enabled while rows are selected.
                dataGridView.SelectionChanged += (sender, e) => commandsController.EnableAllCommands(dataGridView.SelectedRows.Count > 0);
            }
        }

        /// <summary>
        /// Sets up the grid's content: read-only or editable, the rows loaded from COData (read and stored
        /// pairs) or left to the caller, selection of the elements in Revit, and the tree's root name, the
        /// sort column and a row filter when they are not empty.
        /// </summary>
        public void InitializeContentControllers(bool readOnlyGrid, bool loadElementsFromData, bool selectElementsInProject,
                                                 string treeViewRootName, string groupField, string rowFilter)
        {
            dataGridView.ReadOnly = readOnlyGrid;
            if (loadElementsFromData && COData != null)
            {
                BidDataHolder.AllElements = COData.InsertedPairs.Concat(COData.ReadPairs).ToList()
                    .ConvertElementPairsToElementInfoCSList(DocumentHolder.CurrentProjectDocument);
            }
            _elementViewControl = selectElementsInProject ? new ElementViewControl(this) : null;
            if (!string.IsNullOrEmpty(treeViewRootName))
            {
                TreeViewRootName = treeViewRootName;
            }
            if (!string.IsNullOrEmpty(groupField))
            {
                GroupFields = new List<string> { groupField };
            }
            if (!string.IsNullOrEmpty(rowFilter))
            {
                BidDataHolder.DT.DefaultView.RowFilter = rowFilter;
            }
            if (GroupFields != null)
            {
                BidDataHolder.FormDefaultGrouping = GroupFields;
            }
        }

        /// <summary>
        /// Makes Revit follow the grid: whenever the grid selection changes, its elements are selected in
        /// Revit, through the modeless domain's queue when the form runs beside Revit.
        /// </summary>
        public void InitializeDynamicSectionBox(string domainName)
        {
            dataGridView.SelectionChanged += (sender, e) =>
            {
                if (_elementViewControl != null)
                {
                    TaskExecutor.ExecuteTaskModalOrModless(() => _elementViewControl.SelectElementsInProject(true), domainName);
                }
            };
        }

        /// <summary>
        /// Adds the check box that shows or hides the rows of the openings' hosts.
        /// </summary>
        public void CreateShowOpeningHostCheckBox()
        {
            var checkBox = new CheckBox
            {
                Name = "checkBoxShowOpeningHost",
                Text = CutOpeningMui.GetString("checkBoxShowOpeningHost", "Show hosts"),
                Checked = _showHostRows,
                AutoSize = true
            };
            checkBox.CheckedChanged += (sender, e) =>
            {
                _showHostRows = checkBox.Checked;
                ApplyRowFilter();
            };
            _buttonsPanel.Controls.Add(checkBox);
        }

        public void UpdateTree()
        {
            ITreeViewController?.UpdateTree();
        }

        /// <summary>
        /// Gives each row the legend colour of its pair's state.
        /// </summary>
        public void ColorCells()
        {
            var colors = GlobalParametersOpenings.LegendColorValues();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (BidDataUtils.GetElementInfoFromDataGridRow(row)?.AdditionalData is ElementPair pair
                    && colors.TryGetValue(pair.PairStateType, out var color))
                {
                    row.DefaultCellStyle.BackColor = color;
                }
            }
        }

        /// <summary>
        /// The row's pair with the values the user edited in its columns written back; the columns named
        /// after properties of ElementPair that are not read-only are taken.
        /// </summary>
        public ElementPair RefillElementPairValuesByDataGridRow(DataGridViewRow row, ElementInfoCS elementInfo)
        {
            if (!(elementInfo?.AdditionalData is ElementPair pair))
            {
                return null;
            }
            foreach (string columnName in BidDataHolder.AdditionalVisibleColumns ?? new List<string>())
            {
                var property = typeof(ElementPair).GetProperty(columnName);
                if (property == null || !dataGridView.Columns.Contains(columnName) || (BidDataHolder.ReadOnlyColumnsColumns?.Contains(columnName) ?? false))
                {
                    continue;
                }
                string text = row.Cells[columnName].Value?.ToString() ?? "";
                property.SetValue(pair, Convert.ChangeType(text, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
            }
            return pair;
        }

        /// <summary>
        /// The cutting-element row of each pair in the grid, one per pair.
        /// </summary>
        public List<DataGridViewRow> CollectCuttingElementRows()
        {
            return CuttingElementRows(dataGridView.Rows.Cast<DataGridViewRow>());
        }

        /// <summary>
        /// The cutting-element rows among the selected rows.
        /// </summary>
        public List<DataGridViewRow> CollectSelectedCuttingElementRows()
        {
            return CuttingElementRows(dataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index));
        }

        public List<DataGridViewRow> CollectCuttingElementRowsByPairGuids(List<string> pairGuids)
        {
            return CollectCuttingElementRows().Where(row => pairGuids.Contains((BidDataUtils.GetElementInfoFromDataGridRow(row).AdditionalData as ElementPair)?.PairGuid)).ToList();
        }

        private static List<DataGridViewRow> CuttingElementRows(IEnumerable<DataGridViewRow> rows)
        {
            return rows.Where(row => BidDataUtils.GetElementInfoFromDataGridRow(row)?.InterferenceElement is CuttingElement).ToList();
        }

        /// <summary>
        /// The table row's pair with the values of its columns written back (see the grid row's overload).
        /// </summary>
        public ElementPair RefillElementPairValuesByDataGridRow(DataRow row, ElementInfoCS elementInfo)
        {
            if (!(elementInfo?.AdditionalData is ElementPair pair))
            {
                return null;
            }
            foreach (string columnName in BidDataHolder.AdditionalVisibleColumns ?? new List<string>())
            {
                var property = typeof(ElementPair).GetProperty(columnName);
                if (property == null || !row.Table.Columns.Contains(columnName) || (BidDataHolder.ReadOnlyColumnsColumns?.Contains(columnName) ?? false))
                {
                    continue;
                }
                property.SetValue(pair, Convert.ChangeType(row[columnName]?.ToString() ?? "", property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
            }
            return pair;
        }

        /// <summary>
        /// Shows the pairs' rows anew with their present values; pairs in state Delete lose their rows.
        /// </summary>
        public void UpdateDataTableAfterInsert(List<ElementPair> pairs)
        {
            RemovePairsElements(pairs);
            AddNewElementPairsRowsForDataTable(pairs.Where(x => x.PairStateType != ElementChangeType.Delete).ToList());
        }

        public void DeleletePairsFromDataTableAfterInsert(List<ElementPair> pairs)
        {
            RemovePairsElements(pairs);
            RebuildTable();
        }

        public void AddNewElementPairsRowsForDataTable(List<ElementPair> pairs)
        {
            BidDataHolder.AllElements.AddRange(pairs.ConvertElementPairsToElementInfoCSList(DocumentHolder.CurrentProjectDocument));
            RebuildTable();
        }

        private void RemovePairsElements(List<ElementPair> pairs)
        {
            var guids = new HashSet<string>(pairs.Select(x => x.PairGuid));
            BidDataHolder.AllElements.RemoveAll(info => info.AdditionalData is ElementPair pair && guids.Contains(pair.PairGuid));
        }

        private void RebuildTable()
        {
            BidDataHolder.BuildTable();
            UpdateTree();
            ApplyRowFilter();
        }

        /// <summary>
        /// Reads the pairs of an XML pair file: those not stored in the document yet become COData's read
        /// pairs (added to the ones read before with keepReadPairs), and the grid shows the stored and the
        /// read pairs. False when the file holds no pairs.
        /// </summary>
        public bool AnalyzeXMLData(string xmlFilePath, bool keepReadPairs)
        {
            var pairs = (ApplicationData.DeserializeXmlFromPath(typeof(ElementPairCollection), xmlFilePath, false) as ElementPairCollection)?.ElementPairs
                        ?? new List<ElementPair>();
            COData.CoCore.BimParser.CollectElementsForElementPairs(pairs);
            var readPairs = keepReadPairs ? COData.ReadPairs : new List<ElementPair>();
            COData.ReadPairs = readPairs.Concat(pairs).ToList();
            COData.FilterReadPairsByAlreadyInsertedForXMLRead();
            BidDataHolder.AllElements = COData.InsertedPairs.Concat(COData.ReadPairs).ToList()
                .ConvertElementPairsToElementInfoCSList(DocumentHolder.CurrentProjectDocument);
            RebuildTable();
            return pairs.Count > 0;
        }

        private void ApplyRowFilter()
        {
            var table = BidDataHolder.DT;
            var parts = new List<string>();
            if (_treeRows != null && table.Columns.Contains(GlobalParametersOpenings.ColumnNamePairGuid))
            {
                parts.Add(GlobalParametersOpenings.ColumnNamePairGuid + " IN (" + string.Join(",", _treeRows.Select(guid => "'" + guid + "'").DefaultIfEmpty("''")) + ")");
            }
            if (!_showHostRows && table.Columns.Contains("COPseudoUID"))
            {
                parts.Add("COPseudoUID NOT LIKE '%_Host'");
            }
            table.DefaultView.RowFilter = string.Join(" AND ", parts);
            ColorCells();
        }
    }
}

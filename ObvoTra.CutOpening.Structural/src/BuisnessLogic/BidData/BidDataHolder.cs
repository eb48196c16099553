using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.ElementExtentions;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;

namespace ObvoTra.CutOpening.Structural.BuisnessLogic.BidData
{
    /// <summary>
    /// The table behind an element grid: one row per ElementInfoCS of AllElements, with the element
    /// values, the additional columns filled by AddAdditionalDataForTable and the hidden columns.
    /// </summary>
    public class BidDataHolder
    {
        private readonly DataGridView _grid;

        public BidDataHolder(DataGridView grid)
        {
            _grid = grid;
            // The grid makes its columns again whenever it binds (e.g. when its form is shown).
            _grid.DataBindingComplete += (sender, e) => ApplyColumnSettings();
        }

        public DataTable DT { get; private set; } = new DataTable();

        public List<ElementInfoCS> AllElements { get; set; } = new List<ElementInfoCS>();

        public List<string> AdditionalVisibleColumns { get; set; } = new List<string>();
        public List<string> HiddenColumns { get; set; } = new List<string>();
        public List<string> ReadOnlyColumnsColumns { get; set; } = new List<string>();

        public DocumentContainer DocumentHolder { get; set; }

        /// <summary>
        /// When set, only elements of these category ids get rows.
        /// </summary>
        public HashSet<long> PredefinedCategories { get; set; }

        /// <summary>
        /// Columns the rows are sorted by, so that the rows of one group stay together.
        /// </summary>
        public List<string> FormDefaultGrouping { get; set; }

        /// <summary>
        /// Element values shown for every row: Category, Name, Id or Mark.
        /// </summary>
        public List<string> FormDefaultParameters { get; set; }

        public Action<DataRow, ElementInfoCS> AddAdditionalDataForTable { get; set; }

        /// <summary>
        /// True for an element value to be left out of the table.
        /// </summary>
        public Func<string, bool> CollectedParametersFiltering { get; set; }

        public void BuildTable() => BuildTable(true, true);

        /// <summary>
        /// The table with the hidden columns and the additional columns only when asked; a form that adds
        /// its additional columns itself, with their own value types, leaves them out here.
        /// </summary>
        public void BuildTable(bool withHiddenColumns, bool withAdditionalColumns)
        {
            var table = new DataTable();
            var columns = (FormDefaultParameters ?? new List<string>())
                .Where(name => CollectedParametersFiltering == null || !CollectedParametersFiltering(name))
                .Concat(withAdditionalColumns ? AdditionalVisibleColumns ?? new List<string>() : new List<string>())
                .Concat(withHiddenColumns ? HiddenColumns ?? new List<string>() : new List<string>())
                .Distinct();
            foreach (string name in columns)
            {
                table.Columns.Add(name, typeof(string));
            }
            table.Columns.Add(BidDataUtils.ColumnNameElementInfo, typeof(object));

            foreach (var info in AllElements)
            {
                if (PredefinedCategories != null && (info.Element?.Category == null || !PredefinedCategories.Contains(info.Element.Category.Id.Value)))
                {
                    continue;
                }
                DataRow row = table.NewRow();
                row[BidDataUtils.ColumnNameElementInfo] = info;
                foreach (string name in FormDefaultParameters ?? new List<string>())
                {
                    if (table.Columns.Contains(name))
                    {
                        row[name] = ElementValue(info.Element, name);
                    }
                }
                AddAdditionalDataForTable?.Invoke(row, info);
                table.Rows.Add(row);
            }

            table.DefaultView.Sort = string.Join(",", (FormDefaultGrouping ?? new List<string>()).Where(table.Columns.Contains));
            DT = table;
            _grid.DataSource = table.DefaultView;
            ApplyColumnSettings();
        }

        private void ApplyColumnSettings()
        {
            foreach (DataGridViewColumn column in _grid.Columns)
            {
                column.Visible = column.Name != BidDataUtils.ColumnNameElementInfo && !(HiddenColumns?.Contains(column.Name) ?? false);
                column.ReadOnly = ReadOnlyColumnsColumns?.Contains(column.Name) ?? false;
            }
        }

        private static string ElementValue(Element element, string name)
        {
            if (element == null)
            {
                return "";
            }
            switch (name)
            {
                case "Category":
                    return element.Category?.Name ?? "";
                case "Name":
                    return element.Name;
                case "Id":
                    return element.Id.Value.ToString();
                case "Mark":
                    return element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString() ?? "";
                default:
                    return "";
            }
        }
    }
}

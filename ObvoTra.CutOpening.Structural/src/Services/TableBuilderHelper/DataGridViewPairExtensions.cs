using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;

namespace ObvoTra.CutOpening.Structural.Services.TableBuilderHelper
{
    /// <summary>
    /// Finding the rows of pairs in an openings grid.
    /// </summary>
    public static class DataGridViewPairExtensions
    {
        /// <summary>
        /// The pair GUIDs of the grid's rows, each once, in row order.
        /// </summary>
        public static List<string> GetDistinctPairGuids(this DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells[GlobalParametersOpenings.ColumnNamePairGuid].Value?.ToString())
                .Where(guid => !string.IsNullOrEmpty(guid))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The pair GUIDs of the rows, each once, in row order.
        /// </summary>
        public static List<string> GetDistinctPairGuids(this List<DataGridViewRow> rows)
        {
            return rows.Select(row => row.Cells[GlobalParametersOpenings.ColumnNamePairGuid].Value?.ToString())
                .Where(guid => !string.IsNullOrEmpty(guid))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The selected rows in row order.
        /// </summary>
        public static List<DataGridViewRow> GetSelectedRows(this DataGridView grid)
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).ToList();
        }

        public static List<DataRow> FindRowsByColumnsAndValue(this DataTable table, string columnName, string value)
        {
            return table.Rows.Cast<DataRow>().Where(row => row[columnName]?.ToString() == value).ToList();
        }

        /// <summary>
        /// The first table row that stands for an object of one of the types; null when there is none.
        /// </summary>
        public static DataRow GetInterferenceElementRow(this List<DataRow> rows, List<Type> types)
        {
            return rows.FirstOrDefault(row => types.Any(type => type.IsInstanceOfType(BidDataUtils.GetElementInfoFromDataGridRow(row, null, false)?.InterferenceElement)));
        }

        public static List<DataGridViewRow> FindRowsByColumnsAndValue(this DataGridView grid, string columnName, string value)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(row => row.Cells[columnName].Value?.ToString() == value).ToList();
        }

        /// <summary>
        /// The first row that stands for an object of one of the types; null when there is none.
        /// </summary>
        public static DataGridViewRow GetInterferenceElementRow(this List<DataGridViewRow> rows, List<Type> types)
        {
            return rows.FirstOrDefault(row => types.Any(type => type.IsInstanceOfType(BidDataUtils.GetElementInfoFromDataGridRow(row)?.InterferenceElement)));
        }
    }
}

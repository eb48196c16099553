using System;
using System.Collections.Generic;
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

using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObvoTra.ElementExtentions;

namespace ObvoTra.Revit.Extentions.BIDGUI.Utils
{
    public static class BidDataUtils
    {
        /// <summary>
        /// The table column that holds each row's ElementInfoCS; it is never shown.
        /// </summary>
        public const string ColumnNameElementInfo = "ElementInfoCS";

        /// <summary>
        /// The ElementInfoCS of a grid row bound to the element table; null for any other row.
        /// </summary>
        public static ElementInfoCS GetElementInfoFromDataGridRow(DataGridViewRow row)
        {
            return (row?.DataBoundItem as DataRowView)?.Row[ColumnNameElementInfo] as ElementInfoCS;
        }
    
        /// <summary>
        /// The ElementInfoCS of a grid row or of a table row (DataGridViewRow, DataRowView or DataRow);
        /// with a column name, the one held in that column. Null for any other row; with throwOnError, an
        /// unknown row throws instead.
        /// </summary>
        public static ElementInfoCS GetElementInfoFromDataGridRow(object row, string columnName, bool throwOnError)
        {
            DataRow dataRow = row is DataGridViewRow gridRow ? (gridRow.DataBoundItem as DataRowView)?.Row
                : row is DataRowView view ? view.Row : row as DataRow;
            if (dataRow == null && throwOnError)
            {
                throw new System.ArgumentException("The row is not bound to an element table.");
            }
            return dataRow?[columnName ?? ColumnNameElementInfo] as ElementInfoCS;
        }

        /// <summary>
        /// The ElementInfoCS of each row that has one, in row order.
        /// </summary>
        public static List<ElementInfoCS> GetGridViewRowsElementInfos(List<DataGridViewRow> rows)
        {
            return rows.Select(GetElementInfoFromDataGridRow).Where(info => info != null).ToList();
        }
    }
}

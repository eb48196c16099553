using System.Data;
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
    }
}

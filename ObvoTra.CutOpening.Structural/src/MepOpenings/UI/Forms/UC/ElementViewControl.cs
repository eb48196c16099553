using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC
{
    /// <summary>
    /// Selects the elements of the grid's rows in Revit.
    /// </summary>
    public class ElementViewControl
    {
        private readonly UcBidDataCO _bidData;

        public ElementViewControl(UcBidDataCO bidData)
        {
            _bidData = bidData;
        }

        /// <summary>
        /// Selects in Revit the elements of the selected rows, or of every shown row.
        /// </summary>
        public void SelectElementsInProject(bool selectedRowsOnly)
        {
            IEnumerable<DataGridViewRow> rows = selectedRowsOnly
                ? _bidData.dataGridView.SelectedRows.Cast<DataGridViewRow>()
                : _bidData.dataGridView.Rows.Cast<DataGridViewRow>();
            var ids = rows.Select(row => BidDataUtils.GetElementInfoFromDataGridRow(row)?.Element?.Id)
                .Where(id => id != null)
                .Distinct()
                .ToList();
            _bidData.DocumentHolder.ActiveUiDocument.Selection.SetElementIds(ids);
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.Revit.Extentions.BIDGUI.CommandsController;

namespace ObvoTra.CutOpening.Structural.Forms.MenuControllers
{
    /// <summary>
    /// The dampers mapping grid's commands: clear the mapping of the chosen rows.
    /// </summary>
    public class BidDataMenuCommands_DampersConfiguration : BidDataCommandsController
    {
        public BidDataMenuCommands_DampersConfiguration(UcBidDataCO bidData)
        {
            BidData = bidData;
            AddCommand(CutOpeningMui.GetString("menuClearMapping", "Clear mapping"), (sender, e) => ClearMappingOfSelectedRows());
        }

        private void ClearMappingOfSelectedRows()
        {
            var bidData = (UcBidDataCO)BidData;
            foreach (DataGridViewRow row in bidData.dataGridView.SelectedRows)
            {
                foreach (var mappingColumn in bidData.MappingColumnsData)
                {
                    ((DataRowView)row.DataBoundItem)[mappingColumn.AdditionalColumn.ColumnName] = DBNull.Value;
                }
            }
        }
    }
}

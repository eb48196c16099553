using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.Revit.Extentions.BIDGUI.CommandsController;

namespace ObvoTra.CutOpening.Structural.Forms.MenuControllers
{
    /// <summary>
    /// The insert/modify grid's commands on the selected rows: proceed, undo and proceed, join, unjoin,
    /// and export of the openings.
    /// </summary>
    public class BidDataMenuCommands_InsertModify : BidDataCommandsController
    {
        public BidDataMenuCommands_InsertModify(FormInsertModifyOpenings form)
        {
            AddCommand(CutOpeningMui.GetString("menuProceedSelected", "Proceed selected"), form.buttonAgreeAndProceed_Click);
            AddCommand(CutOpeningMui.GetString("menuUndoAndProceed", "Undo and proceed"), form.buttonUndoAndProceed_Click);
            AddCommand(CutOpeningMui.GetString("menuJoinOpenings", "Join openings"), form.JoinOpenings_Click);
            AddCommand(CutOpeningMui.GetString("menuUnjoinOpenings", "Unjoin openings"), form.UnjointOpenings_Click);
            AddCommand(CutOpeningMui.GetString("menuExportOpenings", "Export openings"), form.buttonExport_Click);
        }
    }
}

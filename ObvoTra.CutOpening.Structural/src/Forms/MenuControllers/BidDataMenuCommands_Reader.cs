using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.Revit.Extentions.BIDGUI.CommandsController;

namespace ObvoTra.CutOpening.Structural.Forms.MenuControllers
{
    /// <summary>
    /// The reader grid's commands: select the chosen rows' elements in Revit.
    /// </summary>
    public class BidDataMenuCommands_Reader : BidDataCommandsController
    {
        public BidDataMenuCommands_Reader()
        {
            AddCommand(CutOpeningMui.GetString("menuSelectInModel", "Select in model"),
                (sender, e) => new ElementViewControl((UcBidDataCO)BidData).SelectElementsInProject(true));
        }
    }
}

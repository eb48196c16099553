using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class InsertUpdateFireDampersCommand : CoreCommand
    {
        public override string Action => "commandInsertUpdateFireDampers";
    }
}

using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class DeleteAllOpeningsCommand : CoreCommand
    {
        public override string Action => "cDeleteAllOpenings";
    }
}

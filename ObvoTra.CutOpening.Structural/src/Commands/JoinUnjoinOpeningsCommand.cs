using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class JoinUnjoinOpeningsCommand : CoreCommand
    {
        public override string Action => "CommandJoinUnjoinOpenings";
    }
}

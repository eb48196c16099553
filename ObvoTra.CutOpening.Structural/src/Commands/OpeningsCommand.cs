using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class OpeningsCommand : CoreCommand
    {
        public override string Action => "cOpenings";
    }
}

using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class ShowOpeningsCommand : CoreCommand
    {
        public override string Action => "ShowOpenings";
    }
}

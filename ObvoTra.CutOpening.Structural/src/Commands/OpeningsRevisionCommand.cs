using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class OpeningsRevisionCommand : CoreCommand
    {
        public override string Action => "commandMepOpeningsRevision";
    }
}

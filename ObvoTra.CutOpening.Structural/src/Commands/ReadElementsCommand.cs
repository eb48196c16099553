using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class ReadElementsCommand : CoreCommand
    {
        public override string Action => "commandReadElements";
    }
}

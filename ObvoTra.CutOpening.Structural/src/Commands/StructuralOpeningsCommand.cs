using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class StructuralOpeningsCommand : CoreCommand
    {
        public override string Action => "cStructuralOpenings";
    }
}

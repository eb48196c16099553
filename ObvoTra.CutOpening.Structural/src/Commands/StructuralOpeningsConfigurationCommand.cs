using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class StructuralOpeningsConfigurationCommand : CoreCommand
    {
        public override string Action => "cStructuralOpeningsConfig";
    }
}

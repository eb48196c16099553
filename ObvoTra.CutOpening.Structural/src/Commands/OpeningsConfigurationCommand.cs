using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class OpeningsConfigurationCommand : CoreCommand
    {
        public override string Action => "cOpeningsConfiguration";
    }
}

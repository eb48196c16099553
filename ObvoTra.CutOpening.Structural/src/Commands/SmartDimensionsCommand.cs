using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class SmartDimensionsCommand : CoreCommand
    {
        public override string Action => "cSmartDimensions";
    }
}

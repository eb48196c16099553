using Autodesk.Revit.Attributes;

namespace ObvoTra.CutOpening.Structural.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class FireDampersMappingConfigurationCommand : CoreCommand
    {
        public override string Action => "cFireDumpersMappingConfig";
    }
}

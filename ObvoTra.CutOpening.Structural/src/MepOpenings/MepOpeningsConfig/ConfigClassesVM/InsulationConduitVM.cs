using ObvoTra.CutOpening.Domain.Enums;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Conduit (and beam) settings for one insulation thickness: one set of rules whatever the category.
    /// </summary>
    public class InsulationConduitVM : InsulationVM
    {
        public InsulationConduitVM() { }

        public InsulationConduitVM(double insulationThickness) : base(insulationThickness) { }

        public OffsetJoinInterferenceSettingsVM Settings { get; set; } = new OffsetJoinInterferenceSettingsVM();

        public override OffsetJoinInterferenceSettingsVM GetOffsetJoinInterferenceSettingsVM(ElementCategory category) => Settings;
    }
}

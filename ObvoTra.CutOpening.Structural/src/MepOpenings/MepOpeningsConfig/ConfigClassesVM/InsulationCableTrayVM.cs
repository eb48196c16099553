using ObvoTra.CutOpening.Domain.Enums;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Cable tray settings for one insulation thickness: one set of rules whatever the category.
    /// </summary>
    public class InsulationCableTrayVM : InsulationVM
    {
        public InsulationCableTrayVM() { }

        public InsulationCableTrayVM(double insulationThickness) : base(insulationThickness) { }

        public OffsetJoinInterferenceSettingsVM Settings { get; set; } = new OffsetJoinInterferenceSettingsVM();

        public override OffsetJoinInterferenceSettingsVM GetOffsetJoinInterferenceSettingsVM(ElementCategory category) => Settings;
    }
}

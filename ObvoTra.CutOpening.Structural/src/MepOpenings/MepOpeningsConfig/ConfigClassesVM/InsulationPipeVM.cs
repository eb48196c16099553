using ObvoTra.CutOpening.Domain.Enums;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Pipe settings for one insulation thickness, kept apart for each pipe system.
    /// </summary>
    public class InsulationPipeVM : InsulationVM
    {
        public InsulationPipeVM() { }

        public InsulationPipeVM(double insulationThickness) : base(insulationThickness) { }

        public OffsetJoinInterferenceSettingsVM FireProtectionSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();
        public OffsetJoinInterferenceSettingsVM PlumbingSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();
        public OffsetJoinInterferenceSettingsVM SanitarySettings { get; set; } = new OffsetJoinInterferenceSettingsVM();
        public OffsetJoinInterferenceSettingsVM HydronicSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();
        public OffsetJoinInterferenceSettingsVM OtherSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();

        public override OffsetJoinInterferenceSettingsVM GetOffsetJoinInterferenceSettingsVM(ElementCategory category)
        {
            switch (category)
            {
                case ElementCategory.PipesFireProtection:
                case ElementCategory.MechanicalOpeningPipesFireProt:
                    return FireProtectionSettings;
                case ElementCategory.PipesPlumbing:
                case ElementCategory.MechanicalOpeningPipesPlumbing:
                    return PlumbingSettings;
                case ElementCategory.PipesSanitary:
                case ElementCategory.MechanicalOpeningPipesSanitary:
                    return SanitarySettings;
                case ElementCategory.PipesHydronic:
                case ElementCategory.MechanicalOpeningPipesHydraulic:
                    return HydronicSettings;
                case ElementCategory.PipesOther:
                case ElementCategory.MechanicalOpeningPipesOther:
                    return OtherSettings;
                default:
                    return null;
            }
        }
    }
}

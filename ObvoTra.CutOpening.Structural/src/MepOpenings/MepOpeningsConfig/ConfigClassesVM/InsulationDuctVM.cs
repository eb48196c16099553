using ObvoTra.CutOpening.Domain.Enums;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Duct settings for one insulation thickness, kept apart for rectangular, round and oval ducts.
    /// </summary>
    public class InsulationDuctVM : InsulationVM
    {
        public InsulationDuctVM() { }

        public InsulationDuctVM(double insulationThickness) : base(insulationThickness) { }

        public OffsetJoinInterferenceSettingsVM RectangularDuctSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();
        public OffsetJoinInterferenceSettingsVM RoundDuctSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();
        public OffsetJoinInterferenceSettingsVM OvalDuctSettings { get; set; } = new OffsetJoinInterferenceSettingsVM();

        public override OffsetJoinInterferenceSettingsVM GetOffsetJoinInterferenceSettingsVM(ElementCategory category)
        {
            switch (category)
            {
                case ElementCategory.RectangularDucts:
                case ElementCategory.MechanicalOpeningRectDuct:
                    return RectangularDuctSettings;
                case ElementCategory.RoundDucts:
                case ElementCategory.MechanicalOpeningRoundDuct:
                    return RoundDuctSettings;
                case ElementCategory.OvalDucts:
                case ElementCategory.MechanicalOpeningOvalDuct:
                    return OvalDuctSettings;
                default:
                    return null;
            }
        }
    }
}

using ObvoTra.Repository.Configuration;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Configuration of a host's inner and outer sheathing: board dimensions, layout, marks, opening
    /// offsets, connections and CNC nailing.
    /// </summary>
    public class SheathingConfigurationVM : PartOrSheathingConfigurationBase, IXmlConfigurationWithPersistance<SheathingConfigurationVM>
    {
        public SheathingDimensionSettings SheatingDimensionSettings { get; set; } = new SheathingDimensionSettings();
        public SheathingInnerOuterSettings SheatingLayoutSettings { get; set; } = new SheathingInnerOuterSettings();
        public SheathingInnerOuterSettings SheatingMarkSettings { get; set; } = new SheathingInnerOuterSettings();
        public SheathingInnerOuterSettings AdditionalOpeningOffsets { get; set; } = new SheathingInnerOuterSettings();
        public SheathingCornerConnectionSettings LConnectionSettings { get; set; } = new SheathingCornerConnectionSettings();
        public SheathingCornerConnectionSettings VConnectionSettings { get; set; } = new SheathingCornerConnectionSettings();
        public SheathingTConnectionSettings TConnectionSettings { get; set; } = new SheathingTConnectionSettings();
        public SheathingFreeEndConnectionSettings FreeEndConnectionSettings { get; set; } = new SheathingFreeEndConnectionSettings();
        public CncNailingSettings CncNailingSettings { get; set; } = new CncNailingSettings();

        protected override string FolderName => "SheathingConfigurations";
    }
}

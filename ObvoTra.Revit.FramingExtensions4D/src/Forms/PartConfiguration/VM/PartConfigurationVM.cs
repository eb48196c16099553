using ObvoTra.Repository.Configuration;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Configuration of the parts made in one layer of a host: their dimensions, layout, marks, openings,
    /// connections and CNC nailing.
    /// </summary>
    public class PartConfigurationVM : PartOrSheathingConfigurationBase, IXmlConfigurationWithPersistance<PartConfigurationVM>
    {
        public PartDimensionSettings SheatingDimensionSettings { get; set; } = new PartDimensionSettings();
        public PartLayoutSettings SheatingLayoutSettings { get; set; } = new PartLayoutSettings();
        public PartMarkSettings SheatingMarkSettings { get; set; } = new PartMarkSettings();
        public PartOpeningSettings OpeningsSettings { get; set; } = new PartOpeningSettings();
        public PartSplitSettings SplitSettings { get; set; } = new PartSplitSettings();
        public PartCornerConnectionSettings LConnectionSettings { get; set; } = new PartCornerConnectionSettings();
        public PartCornerConnectionSettings VConnectionSettings { get; set; } = new PartCornerConnectionSettings();
        public PartFreeEndConnectionSettings FreeEndConnectionSettings { get; set; } = new PartFreeEndConnectionSettings();
        public PartConnectionSettings TConnectionSettings { get; set; } = new PartConnectionSettings();
        public CncNailingSettings CncNailingSettings { get; set; } = new CncNailingSettings();

        protected override string FolderName => "PartConfigurations";

        /// <summary>
        /// Gives every section that a file left out its defaults, so that each page has settings to show.
        /// </summary>
        public void InitDisplayAttributes()
        {
            SheatingDimensionSettings ??= new PartDimensionSettings();
            SheatingLayoutSettings ??= new PartLayoutSettings();
            SheatingMarkSettings ??= new PartMarkSettings();
            OpeningsSettings ??= new PartOpeningSettings();
            SplitSettings ??= new PartSplitSettings();
            LConnectionSettings ??= new PartCornerConnectionSettings();
            LConnectionSettings.OuterCorner ??= new PartConnectionSettings();
            LConnectionSettings.InnerCorner ??= new PartConnectionSettings();
            VConnectionSettings ??= new PartCornerConnectionSettings();
            VConnectionSettings.OuterCorner ??= new PartConnectionSettings();
            VConnectionSettings.InnerCorner ??= new PartConnectionSettings();
            FreeEndConnectionSettings ??= new PartFreeEndConnectionSettings();
            FreeEndConnectionSettings.StartEndConnectionSheatingSettings ??= new PartConnectionSettings();
            FreeEndConnectionSettings.FreeEndConnectionSheatingSettings ??= new PartConnectionSettings();
            FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings ??= new PartConnectionSettings();
            TConnectionSettings ??= new PartConnectionSettings();
            CncNailingSettings ??= new CncNailingSettings();
            VisibilitySettings ??= new ConfigurationVisibilitySettings();
        }
    }
}

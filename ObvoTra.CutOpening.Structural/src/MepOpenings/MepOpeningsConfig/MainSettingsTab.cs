using ObvoTra.CutOpening.Mui;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// The tab of the configuration's main settings.
    /// </summary>
    public class MainSettingsTab : ConfigTabBase
    {
        public MainSettingsTab() : base(CutOpeningMui.GetString("globalCaptionMainSettings", "Main Settings")) { }
    }
}

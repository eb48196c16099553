namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// The tab of one kind of element's insulation entries.
    /// </summary>
    public class InsulationSettingTab : ConfigTabBase
    {
        public InsulationSettingTab(string sideImageUri, string caption, string toolTipImageUri) : base(caption, sideImageUri, toolTipImageUri) { }
    }
}

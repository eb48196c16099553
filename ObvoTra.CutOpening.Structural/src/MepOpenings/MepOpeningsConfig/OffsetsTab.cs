namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// The tab of the cut offset rules of one kind of element.
    /// </summary>
    public class OffsetsTab : ConfigTabBase
    {
        public OffsetsTab(string sideImageUri, string caption, string toolTipImageUri) : base(caption, sideImageUri, toolTipImageUri) { }
    }
}

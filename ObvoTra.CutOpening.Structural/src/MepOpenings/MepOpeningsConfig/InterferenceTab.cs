using ObvoTra.CutOpening.Mui;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// The tab of the interference rules of one kind of element.
    /// </summary>
    public class InterferenceTab : ConfigTabBase
    {
        public InterferenceTab() : base(CutOpeningMui.GetString("globalCaptionInterference", "Interference")) { }
    }
}

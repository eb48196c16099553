using ObvoTra.CutOpening.Mui;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// The tab of the rules for joining openings of one kind of element.
    /// </summary>
    public class JoinOpeningsTab : ConfigTabBase
    {
        public JoinOpeningsTab() : base(CutOpeningMui.GetString("globalCaptionJoinOpenings", "Join Openings")) { }
    }
}

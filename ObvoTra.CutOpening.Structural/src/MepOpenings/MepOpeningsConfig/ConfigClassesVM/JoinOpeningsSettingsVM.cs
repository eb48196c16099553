using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The rules for joining openings of one insulation entry.
    /// </summary>
    public class JoinOpeningsSettingsVM : DimensionRulesVM<JoinOpeningsVM>
    {
        public List<JoinOpeningsVM> JoinOpenings { get; set; } = new List<JoinOpeningsVM>();

        /// <summary>
        /// The join rule that covers the pair, null when none does.
        /// </summary>
        public JoinOpeningsVM GetJoinOpeningSettings(ElementPair pair, DimensionPriority priority, PerformAction action)
        {
            return FindRule(JoinOpenings, pair, priority, action);
        }
    }
}

using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The interference rules of one insulation entry.
    /// </summary>
    public class InterferenceSettingsVM : DimensionRulesVM<InterferenceVM>
    {
        public List<InterferenceVM> Interferences { get; set; } = new List<InterferenceVM>();

        /// <summary>
        /// True when a rule covers the pair and the pair meets it: the element passes through the whole host,
        /// or the rule does not ask for that. The rule found is handed out, null when none covers the pair.
        /// </summary>
        public bool CheckForFullInterference(ElementPair pair, DimensionPriority priority, PerformAction action, out InterferenceVM interference)
        {
            interference = FindRule(Interferences, pair, priority, action);
            return interference != null && (!interference.FullInterference || pair.FullIntersect);
        }
    }
}

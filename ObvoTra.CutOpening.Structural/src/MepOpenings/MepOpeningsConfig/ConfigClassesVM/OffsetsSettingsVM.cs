using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The cut offset rules of one insulation entry.
    /// </summary>
    public class OffsetsSettingsVM : DimensionRulesVM<OffsetVM>
    {
        public List<OffsetVM> Offsets { get; set; } = new List<OffsetVM>();

        /// <summary>
        /// Gives the pair the cut offset of the rule that covers it, the element's insulation included;
        /// without such a rule the pair is excluded for missing offset settings.
        /// </summary>
        public void ProceedCutElement(ElementPair pair, DimensionPriority priority, out ExcludeReason excludeReason, PerformAction action = PerformAction.RemoveRedundand)
        {
            OffsetVM offset = FindRule(Offsets, pair, priority, action);
            if (offset == null)
            {
                excludeReason = ExcludeReason.NoOffsetSettings;
                return;
            }
            pair.CutOffset = pair.CuttingElement.InsulationThickness + offset.Offset;
            excludeReason = ExcludeReason.NotExcluded;
        }
    }
}

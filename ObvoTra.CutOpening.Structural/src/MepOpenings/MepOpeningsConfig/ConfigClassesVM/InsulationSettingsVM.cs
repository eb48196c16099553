using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The insulation entries of every kind of element; beams use conduit entries.
    /// </summary>
    public class InsulationSettingsVM : BindableBase
    {
        private bool _showNotificationCircle;

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        public InsulationDuctsVM DuctsInsulations { get; set; } = new InsulationDuctsVM();
        public InsulationPipesVM PipesInsulations { get; set; } = new InsulationPipesVM();
        public InsulationCableTraysVM CableTraysInsulations { get; set; } = new InsulationCableTraysVM();
        public InsulationConduitsVM ConduitsInsulations { get; set; } = new InsulationConduitsVM();
        public InsulationConduitsVM BeamsInsulations { get; set; } = new InsulationConduitsVM();

        /// <summary>
        /// The insulation entries of the category's kind of element; null for other categories.
        /// </summary>
        public InsulationGroupVM GetInsulationSettings(ElementCategory category)
        {
            switch (category)
            {
                case ElementCategory.RectangularDucts:
                case ElementCategory.RoundDucts:
                case ElementCategory.OvalDucts:
                    return DuctsInsulations;
                case ElementCategory.PipesFireProtection:
                case ElementCategory.PipesPlumbing:
                case ElementCategory.PipesSanitary:
                case ElementCategory.PipesHydronic:
                case ElementCategory.PipesOther:
                    return PipesInsulations;
                case ElementCategory.CableTrays:
                    return CableTraysInsulations;
                case ElementCategory.Conduits:
                    return ConduitsInsulations;
                case ElementCategory.Beams:
                    return BeamsInsulations;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The offset, join and interference rules for the pair's category at its element's insulation
        /// thickness; null when there is no entry for that thickness.
        /// </summary>
        public OffsetJoinInterferenceSettingsVM GetOffsetJoinInterferenceSettings(ElementPair pair)
        {
            var category = pair.CuttingElement.ElementCategory;
            return GetInsulationSettings(category)?
                .GetApropriateInsulation(pair.CuttingElement.InsulationThickness, PerformAction.RemoveRedundand)?
                .GetOffsetJoinInterferenceSettingsVM(category);
        }
    }
}

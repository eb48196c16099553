using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings
{
    /// <summary>
    /// Prepares a configuration for its window.
    /// </summary>
    public class ConfigurationViewModelController
    {
        /// <summary>
        /// The configuration with notification circles on the settings that reject the pairs, and on no other.
        /// </summary>
        public ConfigurationVM MarkRejectedSettingsForElements(ConfigurationVM config, List<ElementPair> pairs)
        {
            config.ResetNotification();
            config.MarkRejectedSettingByCutElements(pairs);
            return config;
        }
    }
}

using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Makes the default openings configuration.
    /// </summary>
    public class DefaultInterferenceConfigFactory : IDefaultConfigFactory<ConfigurationVM>
    {
        public ConfigurationVM CreateDefault() => new ConfigurationVM { ConfigurationName = "Default Configuration" };
    }
}

using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;

namespace ObvoTra.CutOpening.UI.ViewModels
{
    /// <summary>
    /// The configuration the Manage Openings view analyses with.
    /// </summary>
    public class ConfigSelectionVM
    {
        private readonly ManageOpeningsViewModel _parentVm;

        public ConfigSelectionVM(ManageOpeningsViewModel parentVm, ConfigurationVM currentConfig)
        {
            _parentVm = parentVm;
            CurrentConfig = currentConfig;
        }

        public ConfigurationVM CurrentConfig { get; private set; }

        /// <summary>
        /// Reads the current configuration again (after it was edited) and analyses the openings with it.
        /// </summary>
        public void LoadConfigurations()
        {
            CurrentConfig = ConfigurationVM.GetCurrentConfig();
            _parentVm.Analyse();
        }
    }
}

using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// General settings of a configuration.
    /// </summary>
    public class MainSettingsVM : BindableBase
    {
        private bool _showNotificationCircle;
        private bool _useModelessDialogs;
        private string _sharedParametersPath;
        private bool _clearApprovalParameters;

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        public bool UseModelessDialogs
        {
            get => _useModelessDialogs;
            set => SetProperty(ref _useModelessDialogs, value);
        }

        public string SharedParametersPath
        {
            get => _sharedParametersPath;
            set => SetProperty(ref _sharedParametersPath, value);
        }

        public bool ClearApprovalParameters
        {
            get => _clearApprovalParameters;
            set => SetProperty(ref _clearApprovalParameters, value);
        }
    }
}

using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// A tab of the openings configuration tree: its caption, the settings it edits, its pictures and
    /// whether it needs the user's attention.
    /// </summary>
    public abstract class ConfigTabBase : BindableBase, ITreeViewTabProvider
    {
        private object _data;
        private bool _showNotificationCircle;

        protected ConfigTabBase(string displayName, string sideImageUri = null, string toolTipImageUri = null)
        {
            DisplayName = displayName;
            SideImageUri = sideImageUri;
            ToolTipImageUri = toolTipImageUri;
        }

        public string DisplayName { get; }
        public string SideImageUri { get; }
        public string ToolTipImageUri { get; }

        public object Data
        {
            get => _data;
            set => SetProperty(ref _data, value);
        }

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }
    }
}

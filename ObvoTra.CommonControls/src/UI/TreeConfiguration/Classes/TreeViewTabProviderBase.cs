using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab of a configuration tree node: its key, captions, pictures, the settings it edits and whether
    /// it is shown.
    /// </summary>
    public class TreeViewTabProviderBase : BindableBase, ITreeViewTabProvider
    {
        private string _displayName;
        private string _tabInnerImage;
        private string _tabOutterImage;
        private object _data;
        private bool _showNotificationCircle;
        private bool _isVisible = true;

        public string TAG { get; set; }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        /// <summary>
        /// Caption of the group box around the tab's settings.
        /// </summary>
        public string GroupBoxDisplayName { get; set; }

        /// <summary>
        /// Picture inside the tab's page.
        /// </summary>
        public string TabInnerImage
        {
            get => _tabInnerImage;
            set => SetProperty(ref _tabInnerImage, value);
        }

        /// <summary>
        /// Picture beside the tab's page.
        /// </summary>
        public string TabOutterImage
        {
            get => _tabOutterImage;
            set => SetProperty(ref _tabOutterImage, value);
        }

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

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
    }
}

using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Wpf.Extensions.Base;
using ObvoTra.Wpf.Extensions.ObservableCollections;

namespace ObvoTra.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// One node of a configuration tree: its caption, key, image, the settings it shows and its tabs.
    /// </summary>
    public class TreeViewNodeProvider : BindableBase
    {
        private bool _showNotificationCircle;
        private bool _isVisible = true;

        public TreeViewNodeProvider(string caption, ObservableCollectionEx<ITreeViewTabProvider> tabs, string key)
        {
            Caption = caption;
            TabsProvider = tabs;
            Key = key;
        }

        public string Caption { get; }
        public string Key { get; }
        public ObservableCollectionEx<ITreeViewTabProvider> TabsProvider { get; }
        public string ImageResourceName { get; set; }
        public object Data { get; set; }

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        /// <summary>
        /// Whether the tree shows the node.
        /// </summary>
        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        /// <summary>
        /// Which of the node's settings are shown (the configuration's own visibility settings).
        /// </summary>
        public object VisibilitySettings { get; set; }

        /// <summary>
        /// The tabs listed down the side of the node's page, taken from its tabs when the tree is complete.
        /// </summary>
        public ObservableCollectionEx<ITreeViewTabProvider> VerticalListViewItems { get; private set; }

        public void SetVerticalListViewItems()
        {
            VerticalListViewItems = new ObservableCollectionEx<ITreeViewTabProvider>();
            foreach (var tab in TabsProvider)
            {
                VerticalListViewItems.Add(tab);
            }
        }
    }
}

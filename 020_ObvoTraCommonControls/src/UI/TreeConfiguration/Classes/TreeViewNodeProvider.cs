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
    }
}

using ObvoTra.Wpf.Extensions.Base;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ObvoTra.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab with Add and Remove buttons: Add runs the add action with this tab, Remove the remove action,
    /// each while its test (when given) allows it.
    /// </summary>
    public class TreeViewTabProviderWithAddRemove : TreeViewTabProviderBase
    {
        private bool _tabOutterImageVisible;

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction)
            : this(addTabAction, removeTabAction, null, null)
        {
        }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
        {
            AddTabCommand = new RelayCommand(_ => addTabAction?.Execute(this), _ => addTabAction != null && (canAddTab?.Execute() ?? true));
            RemoveTabCommand = new RelayCommand(_ => removeTabAction?.Execute(this), _ => removeTabAction != null && (canRemoveTab?.Execute() ?? true));
        }

        public RelayCommand AddTabCommand { get; }

        public RelayCommand RemoveTabCommand { get; }

        /// <summary>
        /// Whether the picture beside the page is shown.
        /// </summary>
        public bool TabOutterImageVisible
        {
            get => _tabOutterImageVisible;
            set => SetProperty(ref _tabOutterImageVisible, value);
        }
    }
}

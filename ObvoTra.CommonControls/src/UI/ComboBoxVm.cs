using System.Collections.ObjectModel;
using ObvoTra.CommonControls.UI.DisplayModel;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CommonControls.UI
{
    /// <summary>
    /// View model of a combo box: its choices and the value chosen.
    /// </summary>
    public class ComboBoxVm<T> : BindableBase
    {
        private ObservableCollection<DisplayModel<T>> _availableItems;
        private T _currentItem;

        public ObservableCollection<DisplayModel<T>> AvailableItems
        {
            get => _availableItems;
            set => SetProperty(ref _availableItems, value);
        }

        public virtual T CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }
    }
}

using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ObvoTra.Wpf.Extensions.ObservableCollections
{
    /// <summary>
    /// Observable collection used by the suite's view models. It also tells when a property of one of
    /// its items changes.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Raised with the item as sender when an item's PropertyChanged fires.
        /// </summary>
        public event PropertyChangedEventHandler ItemPropertyChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    if (item is INotifyPropertyChanged notifying)
                    {
                        notifying.PropertyChanged -= Item_PropertyChanged;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is INotifyPropertyChanged notifying)
                    {
                        notifying.PropertyChanged += Item_PropertyChanged;
                    }
                }
            }
            base.OnCollectionChanged(e);
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) => ItemPropertyChanged?.Invoke(sender, e);
    }
}

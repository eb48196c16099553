using System.Collections.ObjectModel;

namespace ObvoTra.Wpf.Extensions.ObservableCollections
{
    /// <summary>
    /// Observable collection used by the suite's view models.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
    }
}

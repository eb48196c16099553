using System.Windows.Controls;

namespace ObvoTra.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// Interaction logic for ListViewItemSelectionView.xaml
    /// </summary>
    public partial class ListViewItemSelectionView : UserControl
    {
        /// <summary>
        /// Loads the ListView and its MouseDoubleClick trigger declared in XAML.
        /// </summary>
        public ListViewItemSelectionView() => InitializeComponent();
    }
}

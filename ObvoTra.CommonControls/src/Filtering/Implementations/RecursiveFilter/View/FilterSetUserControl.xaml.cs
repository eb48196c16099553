using ObvoTra.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using ObvoTra.CommonControls.UserControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    /// <summary>
    /// Interaction logic for FilterSetUserControl.xaml
    /// </summary>
    public partial class FilterSetUserControl : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout. Any data context is set outside this constructor.
        /// </summary>
        public FilterSetUserControl()
        {
            InitializeComponent();
        }
    }
}

using ObvoTra.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    /// <summary>
    /// Interaction logic for FilterRuleUserControl.xaml
    /// </summary>
    public partial class FilterRuleUserControl : UserControl
    {
        /// <summary>
        /// Builds one rule from a field, a criterion and a search text. No data context is set
        /// here.
        /// </summary>
        public FilterRuleUserControl()
        {
            InitializeComponent();
        }
    }
}

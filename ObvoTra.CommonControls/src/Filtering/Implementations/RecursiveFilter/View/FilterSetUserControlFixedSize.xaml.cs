using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    /// <summary>
    /// Interaction logic for FilterSetUserControlFixedSize.xaml
    /// </summary>
    public partial class FilterSetUserControlFixedSize : UserControl
    {
        /// <summary>
        /// Only loads the XAML. No width or height is fixed in this code.
        /// </summary>
        public FilterSetUserControlFixedSize()
        {
            InitializeComponent();
        }
    }
}

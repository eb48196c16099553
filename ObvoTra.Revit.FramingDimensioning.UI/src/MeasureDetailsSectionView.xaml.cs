/*
 * WPF user control that only loads its XAML markup and adds no behavior in code.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaction logic for MeasureDetailsSectionView.xaml
    /// </summary>
    public partial class MeasureDetailsSectionView : UserControl
    {

        public MeasureDetailsSectionView()
        {
            // Must run first in the constructor, because named elements from the markup are unset
            // before it.
            this.InitializeComponent();
        }
    }
}

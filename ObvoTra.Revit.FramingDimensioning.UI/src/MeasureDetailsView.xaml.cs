/*
 * WPF user control with all layout in XAML and a constructor that only loads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaction logic for MeasureDetailsView.xaml
    /// </summary>
    public partial class MeasureDetailsView : UserControl
    {

        public MeasureDetailsView()
        {
            // Builds the visual tree from the markup, and named elements exist only after this
            // call.
            this.InitializeComponent();
        }
    }
}

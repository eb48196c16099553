/*
 * WPF user control defined in XAML, with a constructor that just loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaction logic for MeasureRulesView.xaml
    /// </summary>
    public partial class MeasureRulesView : UserControl
    {

        public MeasureRulesView()
        {
            // Creates the elements declared in XAML, and named elements are null before this runs.
            this.InitializeComponent();
        }
    }
}

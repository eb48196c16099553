/*
 * WPF user control whose code does nothing but load the XAML that defines its content.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaction logic for MeasureRuleDetailsView.xaml
    /// </summary>
    public partial class MeasureRuleDetailsView : UserControl
    {

        public MeasureRuleDetailsView()
        {
            // Loads the markup, so code placed after this call can safely reach named elements.
            this.InitializeComponent();
        }
    }
}

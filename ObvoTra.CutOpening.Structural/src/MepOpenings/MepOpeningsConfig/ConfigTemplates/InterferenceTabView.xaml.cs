/*
 * WPF user control that adds nothing to its XAML beyond the standard initialization call.
 */
using System.Windows.Controls;


namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for InterferenceTabView.xaml
    /// </summary>
    public partial class InterferenceTabView : UserControl
    {
        public InterferenceTabView()
        {
            // Builds the child controls from the compiled XAML.
            InitializeComponent();


        }
    }
}

/*
 * WPF user control with no code-behind logic beyond building its visual tree from XAML.
 */
using System.Windows.Controls;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for DimmensionsAndElevationsSettingsTemplateView.xaml
    /// </summary>
    public partial class DimmensionsAndElevationsSettingsTemplateView : UserControl
    {
        public DimmensionsAndElevationsSettingsTemplateView()
        {
            // Elements named in the XAML stay null until this runs.
            InitializeComponent();
        }
    }
}

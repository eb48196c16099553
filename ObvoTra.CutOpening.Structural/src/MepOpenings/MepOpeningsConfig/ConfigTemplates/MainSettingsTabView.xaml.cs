/*
 * WPF user control with a constructor that just loads its XAML-defined content.
 */
using System.Windows.Controls;


namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for MainSettingsTabView.xaml
    /// </summary>
    public partial class MainSettingsTabView : UserControl
    {
        public MainSettingsTabView()
        {
            // Runs first so that named elements exist afterwards.
            InitializeComponent();
        }
    }
}

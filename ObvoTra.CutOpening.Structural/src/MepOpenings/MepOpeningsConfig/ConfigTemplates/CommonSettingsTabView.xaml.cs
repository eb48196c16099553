/*
 * WPF user control whose constructor does nothing but load the layout declared in its paired XAML
 * markup.
 */
using System.Windows.Controls;


namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for CommonSettingsTabView.xaml
    /// </summary>
    public partial class CommonSettingsTabView : UserControl
    {
        public CommonSettingsTabView()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF user control; the constructor only builds the tree declared in XAML and sets no data context
 * itself.
 */
using System.Windows.Controls;


namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for InsulationSettingTabView.xaml
    /// </summary>
    public partial class InsulationSettingTabView : UserControl
    {
        public InsulationSettingTabView()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF user control; its constructor only creates the elements declared in the matching XAML
 * markup.
 */
using System.Windows.Controls;


namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for JoinOpeningTabView.xaml
    /// </summary>
    public partial class JoinOpeningTabView : UserControl
    {
        public JoinOpeningTabView()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF user control whose constructor only loads the content declared in its XAML markup.
 */
using System.Windows.Controls;


namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates
{
    /// <summary>
    /// Interaction logic for OffsetsTabView.xaml
    /// </summary>
    public partial class OffsetsTabView : UserControl
    {
        public OffsetsTabView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a WPF user control that adds no behaviour; construction only loads the layout
 * defined in its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpening.Views
{
    /// <summary>
    /// StructureDistanceControlView.xaml etkileşim mantığı
    /// </summary>
    public partial class StructureDistanceControlView : UserControl
    {
        public StructureDistanceControlView()
        {
            InitializeComponent();
        }
    }
}

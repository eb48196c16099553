/*
 * WPF user control code-behind with no logic of its own; the constructor only loads the layout
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpening.Views
{
    /// <summary>
    /// OpeningBottomOffsetView.xaml etkileşim mantığı
    /// </summary>
    public partial class OpeningBottomOffsetView : UserControl
    {
        public OpeningBottomOffsetView()
        {
            InitializeComponent();
        }
    }
}

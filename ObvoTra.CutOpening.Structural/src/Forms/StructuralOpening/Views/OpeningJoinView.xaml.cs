/*
 * WPF user control code-behind without logic; its constructor only builds the element tree
 * declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpening.Views
{
    /// <summary>
    /// OpeningJoinView.xaml etkileşim mantığı
    /// </summary>
    public partial class OpeningJoinView : UserControl
    {
        public OpeningJoinView()
        {
            InitializeComponent();
        }
    }
}

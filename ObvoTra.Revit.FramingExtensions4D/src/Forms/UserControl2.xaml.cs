/*
 * Code-behind for a WPF user control that only loads its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace ObvoTra.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Interaction logic for UserControl2.xaml
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF window code-behind whose content comes entirely from XAML; the constructor only builds the
 * markup-defined elements.
 */
using System.Windows;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectOkCancelWindow.xaml
    /// </summary>
    public partial class MultiSelectOkCancelWindow : Window
    {
        public MultiSelectOkCancelWindow()
        {

            InitializeComponent();
        }


    }
}

/*
 * Reusable WPF user control, hosted inside other views rather than shown as a window; its content
 * comes from XAML.
 */
using System.Windows.Controls;


namespace ObvoTra.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectWithNewDelete.xaml
    /// </summary>
    public partial class MultiSelectWithNewDelete : UserControl
    {

        public MultiSelectWithNewDelete()
        {
            InitializeComponent();
        }

    }
}

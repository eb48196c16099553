/*
 * Code-behind for a second WPF user control; the constructor only loads its paired XAML markup,
 * adding no behavior.
 */
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Логика взаимодействия для NewAndDeleteButtonControlVertical.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControlVertical : UserControl
    {
        public NewAndDeleteButtonControlVertical()
        {
            InitializeComponent();
        }
    }
}

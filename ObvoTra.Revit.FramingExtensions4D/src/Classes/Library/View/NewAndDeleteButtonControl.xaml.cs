/*
 * WPF user control code-behind with no logic of its own; its content comes from the paired XAML.
 */
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Логика взаимодействия для NewAndDeleteButtonControl.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControl : UserControl
    {
        public NewAndDeleteButtonControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF window code-behind that runs a preload step, then builds its XAML-defined content.
 */
using ObvoTra.Wpf.Preload;
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectWindow.xaml
    /// </summary>
    public partial class MultiSelectWindow : Window
    {
        public MultiSelectWindow()
        {
            // Placed before InitializeComponent, so it completes before the XAML elements are
            // created.
            Preloader.Load();
            InitializeComponent();
        }
    }
}

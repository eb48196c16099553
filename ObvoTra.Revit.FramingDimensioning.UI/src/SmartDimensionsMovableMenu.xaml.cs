using System.Windows;

using ObvoTra.Revit.FramingDimensioning.Plugin.Providers;

namespace ObvoTra.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaction logic for SmartDimensionsMovableMenu.xaml: the modeless smart-dimensions menu.
    /// </summary>
    public partial class SmartDimensionsMovableMenu : Window
    {
        private readonly SmartDimensionsAsyncMainViewVM _viewModel;

        public SmartDimensionsMovableMenu(SmartDimensionsAsyncMainViewVM viewModel)
        {
            this.InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
        }

        private void Measure_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.QueueMeasureSelectedElements();
        }
    }
}

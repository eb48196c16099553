/*
 * Window whose view model governs its lifetime: it tells the view model once when first loaded,
 * lets the view model veto closing, and closes with a dialog result when the view model raises its
 * close event.
 */
using System.Windows;
using System.Windows.Controls;
using ObvoTra.Wpf.Preload;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpening.ViewModels;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpening.Views
{
    /// <summary>
    /// StructuralOpeningsSettingsMainView.xaml etkileşim mantığı
    /// </summary>
    public partial class StructuralOpeningsSettingsMainView : Window
    {
        public StructuralOpeningsSettingsMainView(StructuralOpeningsSettingsMainViewModel viewModel)
        {
            Preloader.Load();

            this.DataContext = viewModel;
            this.Closing += ViewClosing;

            this.Loaded += StructuralOpeningsSettingsMainView_Loaded;
            viewModel.Close += CloseView;

            InitializeComponent();
        }

        private void StructuralOpeningsSettingsMainView_Loaded(object sender, RoutedEventArgs e)
        {
            ((StructuralOpeningsSettingsMainViewModel)this.DataContext).ViewLoaded();
            // Detaching the handler here means ViewLoaded runs only on the first load, even if the
            // window raises Loaded again.
            this.Loaded -= StructuralOpeningsSettingsMainView_Loaded;
        }

        private void ViewClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var vm = ((StructuralOpeningsSettingsMainViewModel)this.DataContext);
            if (!vm.CanClose(null))
            {
                e.Cancel = true;
                return;
            }

            // Detached before vm.CloseView so that any Close event that call raises does not
            // re-enter this window's CloseView while it is already closing.
            vm.Close -= CloseView;
            vm.CloseView(true);
        }

        private void CloseView(bool dialogResult)
        {
            this.DialogResult = dialogResult;
            ((StructuralOpeningsSettingsMainViewModel)this.DataContext).Close -= CloseView;
            this.Close();
        }
    }
}

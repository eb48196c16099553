using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.UI.ViewModels;

namespace ObvoTra.CutOpening.UI.Views
{
    /// <summary>
    /// Manage Openings: the analysis results of the stored openings, and the right side menu of commands on the selected ones.
    /// </summary>
    public partial class ManageOpeningsView : Window
    {
        public ManageOpeningsView(ManageOpeningsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void Results_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ManageOpeningsViewModel)DataContext).SelectResults(((ListView)sender).SelectedItems.Cast<AnalysisResult>().ToList());
        }
    }
}

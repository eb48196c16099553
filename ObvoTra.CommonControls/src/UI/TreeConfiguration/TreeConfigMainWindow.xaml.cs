using System.Windows;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;

namespace ObvoTra.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// Configuration window: the tree of settings nodes on the left, the selected node's settings and tabs
    /// on the right, and the save commands of its view model.
    /// </summary>
    public partial class TreeConfigMainWindow : Window
    {
        private readonly TreeWindowVM _viewModel;

        public TreeConfigMainWindow(TreeWindowVM viewModel)
        {
            _viewModel = viewModel;
            DataContext = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// The selected tree node.
        /// </summary>
        public object NodeData { get; private set; }

        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            NodeData = e.NewValue;
            var node = NodeData as TreeViewNodeProvider;
            nodeContent.Content = node?.Data;
            tc.ItemsSource = node?.TabsProvider;
            tc.SelectedIndex = 0;
        }

        private void Save_Click(object sender, RoutedEventArgs e) => _viewModel.SaveConfig();

        private void SaveAs_Click(object sender, RoutedEventArgs e) => _viewModel.SaveAsConfig();

        private void Rename_Click(object sender, RoutedEventArgs e) => _viewModel.RenameConfig();

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SaveConfig();
            DialogResult = true;
        }
    }
}

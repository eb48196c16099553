using System.Windows;
using Microsoft.Win32;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF
{
    /// <summary>
    /// Picks the file the openings are inserted from; OK closes the dialog with true and the file's path.
    /// </summary>
    public partial class BrowseInterferenceFile : Window
    {
        public BrowseInterferenceFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The file types offered, as an OpenFileDialog filter.
        /// </summary>
        public string FileFilter { get; set; }

        public string HeaderForFileSelection
        {
            get => TextBlockHeader.Text;
            set => TextBlockHeader.Text = value;
        }

        public string HtmlFilePath { get; private set; }

        private void ButtonBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = FileFilter };
            if (dialog.ShowDialog(this) == true)
            {
                HtmlFilePath = dialog.FileName;
                TextBoxFilePath.Text = HtmlFilePath;
                ButtonOk.IsEnabled = true;
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

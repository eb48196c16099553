using System;
using System.IO;
using System.Windows;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using ObvoTra.Common.Excecutors.Abstraction;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF
{
    /// <summary>
    /// Picks an interference check report, reads it and shows what was read, with the rows that gave no
    /// pair. OK either closes the dialog with true (SetDialogResult) or hands the read data to the reader.
    /// </summary>
    public partial class BrowseInterferenceFileWithDetailedReportExec : Window
    {
        private readonly MepHtmlParser _htmlParser;
        private readonly NewPairsParser _pairsParser;
        private UIApplication _uiApp;
        private bool _invokeReader = true;

        public BrowseInterferenceFileWithDetailedReportExec(CoBimCoreManager coCore, MepHtmlParser htmlParser, NewPairsParser pairsParser)
        {
            InitializeComponent();
            _htmlParser = htmlParser;
            _pairsParser = pairsParser;
        }

        public string LibraryLocation { get; set; }

        public Action<UIApplication, ModelDataAnalyzer, ConfigurationVM, string, string> InvokeReaderAction { get; set; }

        /// <summary>
        /// Runs the reading of the report with the Revit application; disposed when the window closes.
        /// </summary>
        public ITaskExecutor TaskExecutor { get; private set; }

        /// <summary>
        /// True when the window is shown as a dialog whose caller reads ModelData after OK.
        /// </summary>
        public bool SetDialogResult { get; set; }

        public string HtmlFilePath { get; private set; }

        public ModelDataAnalyzer ModelData { get; private set; }

        /// <summary>
        /// With invokeReader false, OK does not start the reader.
        /// </summary>
        public void InitData(UIApplication uiApp, ITaskExecutor taskExecutor, bool invokeReader = true)
        {
            _uiApp = uiApp;
            TaskExecutor = taskExecutor;
            _invokeReader = invokeReader;
        }

        /// <summary>
        /// Restores the window's size and/or position from the file in the data folder, and saves them
        /// there when it closes.
        /// </summary>
        public void BindWindowSettingsToFile(string fileName, bool restoreSize, bool restorePosition)
        {
            if (ApplicationData.DeserializeXml(typeof(WindowSettings), fileName) is WindowSettings settings)
            {
                if (restoreSize)
                {
                    Width = settings.Width;
                    Height = settings.Height;
                }
                if (restorePosition)
                {
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    Left = settings.Left;
                    Top = settings.Top;
                }
            }
            Closing += (sender, e) =>
            {
                string folder = ApplicationData.GetApplicationDataAndToolFolder();
                Directory.CreateDirectory(folder);
                ApplicationData.SerializeXmlWithPath(new WindowSettings { Left = Left, Top = Top, Width = Width, Height = Height }, Path.Combine(folder, fileName));
            };
        }

        private void ButtonBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "HTML files (*.html;*.htm)|*.html;*.htm" };
            if (dialog.ShowDialog(this) == true)
            {
                HtmlFilePath = dialog.FileName;
                TextBoxHtmlFilePath.Text = HtmlFilePath;
                TaskExecutor.Execute(app => ReadReport());
            }
        }

        private void ReadReport()
        {
            var pairs = _htmlParser.ReadPairs(HtmlFilePath);
            ModelData = _pairsParser.CreateModelData(pairs);
            TextBoxReport.Text = _htmlParser.Summary(pairs.Count, ModelData.ReadPairs.Count);
            ButtonOk.IsEnabled = true;
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            if (SetDialogResult)
            {
                DialogResult = true;
                return;
            }
            Close();
            if (_invokeReader)
            {
                InvokeReaderAction?.Invoke(_uiApp, ModelData, ConfigurationVM.GetCurrentConfig(), HtmlFilePath, LibraryLocation);
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            if (SetDialogResult)
            {
                DialogResult = false;
                return;
            }
            Close();
        }
    }
}

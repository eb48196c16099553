using System;
using System.Diagnostics;
using System.Windows;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF
{
    /// <summary>
    /// Picks an interference check report for the fire dampers and reads it, showing what was read; the
    /// damper mapping can be edited from here. OK closes the dialog with true, the read pairs in ModelData
    /// and the mapping as it is now in MappingConfiguration.
    /// </summary>
    public partial class BrowseInterferenceFileWithReportDampers : Window
    {
        private UIApplication _uiApp;
        private MepHtmlParser _htmlParser;
        private NewPairsParser _pairsParser;

        public BrowseInterferenceFileWithReportDampers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the damper mapping of the document for editing.
        /// </summary>
        public Func<UIApplication, Result> EditConfigFunction { get; set; }

        public string HelpUrl { get; set; }

        /// <summary>
        /// The queue the damper form's work goes to once the report is read.
        /// </summary>
        public string ModelessDomainName { get; private set; }

        public string HtmlFilePath { get; private set; }

        public ModelDataAnalyzer ModelData { get; private set; }

        public MappingConfiguration MappingConfiguration { get; private set; }

        public void InitModelDataAnalyzer(UIApplication uiApp, MappingConfiguration mappingInfo, string modelessDomainName)
        {
            _uiApp = uiApp;
            var coCore = new CoBimCoreManager(uiApp, false);
            _htmlParser = new MepHtmlParser(coCore);
            _pairsParser = new NewPairsParser(coCore);
            MappingConfiguration = mappingInfo;
            ModelessDomainName = modelessDomainName;
        }

        private void ButtonBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "HTML files (*.html;*.htm)|*.html;*.htm" };
            if (dialog.ShowDialog(this) == true)
            {
                HtmlFilePath = dialog.FileName;
                TextBoxHtmlFilePath.Text = HtmlFilePath;
                ReadReport();
            }
        }

        private void ReadReport()
        {
            var pairs = _htmlParser.ReadPairs(HtmlFilePath);
            ModelData = _pairsParser.CreateModelData(pairs);
            TextBoxReport.Text = _htmlParser.Summary(pairs.Count, ModelData.ReadPairs.Count);
            ButtonOk.IsEnabled = true;
        }

        /// <summary>
        /// After editing, the mapping is read again from the document.
        /// </summary>
        private void ButtonEditMapping_Click(object sender, RoutedEventArgs e)
        {
            if (EditConfigFunction?.Invoke(_uiApp) == Result.Succeeded)
            {
                MappingConfiguration = MappingPersistance.ReadDampertMappingInfoForDocument(_uiApp.ActiveUIDocument.Document);
            }
        }

        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(HelpUrl))
            {
                Process.Start(HelpUrl);
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

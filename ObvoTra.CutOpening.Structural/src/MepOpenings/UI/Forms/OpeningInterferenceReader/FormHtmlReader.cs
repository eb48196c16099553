/*
 * Shows interference pairs read from an HTML report in a UcBidDataCO grid and tree, lets the user
 * load a different report, and exports the pairs to XML. The window's location, size and splitter
 * distance are kept in static fields, so they carry over between instances in the same process:
 * SavePosition fills them when the form closes, and SetPosition applies them when the next form
 * loads. Loading a new report goes from buttonSelectNewFile_Click through TaskExecutor to
 * SelectNewHTMLFile, which opens a WPF browse window and rebuilds the grid rows and extra columns
 * from its result. Saving collects one ElementPair per distinct pair guid in the grid and writes
 * them all to a single XML file.
 */
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.Global;
using ObvoTra.Common.Models;
using ObvoTra.Utilities.Collections;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ObvoTra.Utilities;
using ObvoTra.CutOpening.Mui;
using ObvoTra.Utilities.Gui;
using ObvoTra.Common.UI;
using ObvoTra.ProgressBar;
using ObvoTra.CutOpening.Structural.Services.TableBuilderHelper;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.Commands;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.Common.Excecutors.Implementations;
using ObvoTra.CutOpening.Domain.Enums;
using Autodesk.Revit.DB;
using ObvoTra.Utilities.Strings;
using ObvoTra.Utilities.Common.Services;
using ObvoTra.Revit.Extentions.Document.Services.OpeningNotes;
using ObvoTra.Revit.Extentions.BIDGUI.Utils.DataGridHelper;
using ObvoTra.Common.Excecutors.AppDomainBasedStatic;
using ObvoTra.Revit.Extentions.Application;
using ObvoTra.CutOpening.Structural.MepOpenings.Excecutors.Ui;
using ObvoTra.Common.ApplicationData;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.ReportGenerator;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.Pair;
using ObvoTra.CutOpening.Structural.MepOpenings.Reports;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;
using CuttingElement = ObvoTra.CutOpening.Structural.Models.CuttingElements.CuttingElement;
using ObvoTra.Revit.Extentions.Utilities;
using Element = Autodesk.Revit.DB.Element;
using ObvoTra.Utilities.DataGridView;
using System.Data;
using ObvoTra.Revit.Extentions.Common.Forms;
using System.Threading;
using ObvoTra.CutOpening.Structural.MepOpenings.Excecutors.Markers;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.OpeningInterferenceReader
{
    public class FormHtmlReader : Form, IF1Help
    {
        public FormDialogType FormDialogType = FormDialogType.Default;

        private UCSelectedFile _ucFileSelection;

        private CoBimCoreManager _coCore;

        private System.ComponentModel.IContainer components;

        public UcBidDataCO bidData;

        /// <summary>
        /// These fields are static, so every FormHtmlReader shares them. A _locationX of 0 means no
        /// position has been saved yet, and both SetPosition and the legend width check test for
        /// that.
        /// </summary>
        private static int _locationX;
        private static int _locationY;
        public static int height;
        public static int width;

        private static int _splitterDistance;
        /// <summary>
        /// InitializeComponent creates bidData, so the cancel handler can only be attached after it
        /// runs. The DesignMode check skips this wiring inside the designer.
        /// </summary>
        public FormHtmlReader(CoBimCoreManager coCore)
        {
            _coCore = coCore;
            InitializeComponent();
            if (!this.DesignMode)
            {
                bidData.CancelClick += bidData_CancelClick;
            }
        }

        /// <summary>
        /// Does nothing when the grid has no rows. The file dialog is shown before any work starts,
        /// so cancelling it leaves everything unchanged.
        /// </summary>
        public virtual void buttonSaveXML_Click(object sender, EventArgs e)
        {
            if (bidData.dataGridView.Rows.Count <= 0)
            {
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "xml";
            saveFileDialog.Filter = "XML files (*.xml)|*.xml";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                //save file
                ProgressUtilities.Show(this.Text, true);
                ProgressUtilities.SetStatus(CutOpeningMui.GetString("messageProcessingFormTitle"));

                //Get quantity
                List<string> distinctGuids = bidData.dataGridView.GetDistinctPairGuids();

                //fill all parameters with most possible information
                List<ElementPair> recoveredElementPairs = new List<ElementPair>();

                if (!distinctGuids.IsNullOrEmpty())
                {
                    ProgressUtilities.InitCounter(distinctGuids.Count);

                    foreach (var pairGuid in distinctGuids)
                    {
                        var group = bidData.dataGridView.FindRowsByColumnsAndValue(GlobalParametersOpenings.ColumnNamePairGuid, pairGuid);
                        if (!group.IsNullOrEmpty())
                        {
                            // Picks the row in the group whose interference element is a
                            // CuttingElement or CombinedCuttingElement. A group without such a row
                            // adds nothing.
                            var mainRow = group.GetInterferenceElementRow(new List<Type> { typeof(CuttingElement), typeof(CombinedCuttingElement) });

                            if (mainRow != null)
                            {
                                var elementInfoCS = BidDataUtils.GetElementInfoFromDataGridRow(mainRow);

                                // Rows with no AdditionalData cannot be refilled into a pair and
                                // are skipped.
                                if (elementInfoCS?.AdditionalData != null)
                                {
                                    var fulfilledPair = bidData.RefillElementPairValuesByDataGridRow(mainRow, elementInfoCS);

                                    if (fulfilledPair != null)
                                    {
                                        recoveredElementPairs.Add(fulfilledPair);
                                    }
                                }
                            }
                        }
                        // The counter advances for every guid, skipped ones included, so it
                        // reaches the count given to InitCounter.
                        ProgressUtilities.IncrementProgressCounter();
                    }
                }
                // The progress window is hidden before any message box appears. If no pair was
                // recovered, no file is written and no message is shown.
                ProgressUtilities.Hide();

                if (!recoveredElementPairs.IsNullOrEmpty())
                {
                    try
                    {
                        Utilities.AppDomainUtils.ApplicationData.SerializeXmlWithPath(new ElementPairCollection(recoveredElementPairs),
                            saveFileDialog.FileName);

                        this.MaximizeBox = true;

                        Thread.Sleep(100);

                        MessageBox.Show(
                            string.Format(CutOpeningMui.GetString("messageSaveSuccessful"),
                                saveFileDialog.FileName),
                            Utilities.AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        Progress.Hide();

                        Thread.Sleep(100);

                        MessageBox.Show(ex.Message, Utilities.AppDomainUtils.ConfigAppDomain.GetComponentName(),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                // Runs for every choice of file in the dialog, whether the save succeeded, failed
                // or wrote nothing.
                this.Focus();
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the current position is still saved when the user cancels.
        /// </summary>
        public void bidData_CancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormHtmlReader_Load(object sender, EventArgs e)
        {
            SetPosition();
        }

        private void FormHtmlReader_FormClosing(object sender, FormClosingEventArgs e)
        {
            SavePosition();
        }

        /// <summary>
        /// Initializes the HTML file browse and color legend controls within the specified container.
        /// </summary>
        /// <param name="initialPath">The initial file path for the file selection control.</param>
        public void InitializeHtmlFileBrowseAndColorLegendControls(string initialPath)
        {
            // Any exception is swallowed, which leaves the form without the browse and legend
            // controls instead of failing to open.
            try
            {
                // Retrieve the main container where controls will be added.
                var mainContainer = bidData.GetControlByName("tableLayoutPanelMainControl") as TableLayoutPanel;
                // The container is looked up by name inside bidData. If it is not found, nothing
                // is added.
                if (mainContainer == null)
                {
                    return;
                }

                _ucFileSelection = new UCSelectedFile();
                _ucFileSelection.SetInitialPath(initialPath);
                // Choosing a new file in the selector runs the same path as
                // buttonSelectNewFile_Click.
                _ucFileSelection.SelectNewFileExternalEvent += buttonSelectNewFile_Click;

                var colorLegend = new ObvoTra.Revit.Extentions.Common.Controls.Modify2.SideBar.ColorsLegendBase
                {
                    Dock = DockStyle.Fill
                };
                colorLegend.InitializeDefaultColors();
                colorLegend.InitializeAdditionalColors(GlobalParametersOpenings.LegendColorValues());

                var layout = new TableLayoutPanel
                {
                    Name = "tableLayoutBrowseAndLegend",
                    ColumnCount = 2,
                    RowCount = 1,
                    AutoSize = true,
                    Dock = DockStyle.Fill
                };

                // The file selector column takes its natural width, and the legend gets all the
                // remaining width.
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                layout.Controls.Add(_ucFileSelection, 0, 0);
                layout.Controls.Add(colorLegend, 1, 0);

                mainContainer.Controls.Add(layout, 0, 0);

                // Only applies before any position has been saved, because later openings get
                // their width back from SetPosition. The widths of at most the first three legend
                // buttons are added, plus 6 px each. For example, three 80 px buttons give 258; if
                // the panel is 200 px wide, the form grows by 58 px.
                if (_locationX == 0 && colorLegend.flowLayoutPanelColorValues.Controls.Count > 0)
                {
                    int widthContainer = colorLegend.flowLayoutPanelColorValues.Width;
                    int sizeButtons = 0;
                    for (int j = 0; j < colorLegend.flowLayoutPanelColorValues.Controls.Count; j++)
                    {
                        sizeButtons = sizeButtons + colorLegend.flowLayoutPanelColorValues.Controls[j].Width + 6;
                        if (j == 2)
                        {
                            break;
                        }
                    }

                    if (sizeButtons > widthContainer)
                    {
                        this.Width = this.Width - widthContainer + sizeButtons;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens a new HTML file and updates the bidData control with its contents.
        /// </summary>
        public void buttonSelectNewFile_Click(object sender, EventArgs e)
        {
            // The file choice and the rebuild are handed to TaskExecutor together with
            // ReaderShowManger.ModelessDomainName instead of running directly in the click
            // handler.
            TaskExecutor.ExecuteTaskModalOrModlessWithExternalEvent(() => SelectNewHTMLFile(), ReaderShowManger.ModelessDomainName);
        }

        private void SelectNewHTMLFile()
        {
            // A new core manager is built from bidData's UiApp for the browse window. It is
            // separate from the _coCore passed to the constructor.
            CoBimCoreManager wpfCoreManager = new CoBimCoreManager(bidData.DocumentHolder.UiApp);
            BrowseInterferenceFileWithDetailedReportExec winReadCoData = new BrowseInterferenceFileWithDetailedReportExec(wpfCoreManager, 
                new MepHtmlParser(wpfCoreManager), new NewPairsParser(wpfCoreManager));

            WindowHelpCommand.SetWindowHelpCommand(winReadCoData, EHelpWeb.GetHelpURL());
            // Makes ShowDialog below return a result that the code can test.
            winReadCoData.SetDialogResult = true;

            winReadCoData.InitData(bidData.DocumentHolder.UiApp, new ActionExecutor(bidData.DocumentHolder.UiApp), false);

            // The browse window's own settings are bound to this settings file.
            winReadCoData.BindWindowSettingsToFile("ReadInterferenceWindowSettings.xml", true, true);
            
            // On any result other than true, the grid, tree and path text stay as they were.
            if (winReadCoData.ShowDialog() == true)
            {
                _ucFileSelection.textBoxFilePath.Text = winReadCoData.HtmlFilePath;
                // Reset first so the AddRange for read pairs always has a list, even when there
                // are no inserted pairs. When inserted pairs exist, the conversion below replaces
                // this list.
                this.bidData.BidDataHolder.AllElements = new List<ElementInfoCS>();
                this.bidData.COData = winReadCoData.ModelData;


                if (!this.bidData.COData.InsertedPairs.IsNullOrEmpty())
                {
                    // Elements for the inserted pairs are collected through the constructor's core
                    // manager before they are converted to grid rows.
                    _coCore.BimParser.CollectElementsForElementPairs(this.bidData.COData.InsertedPairs);
                    this.bidData.BidDataHolder.AllElements = this.bidData.COData.InsertedPairs.ConvertElementPairsToElementInfoCSList(bidData.DocumentHolder.CurrentProjectDocument);

                }

                if (!this.bidData.COData.ReadPairs.IsNullOrEmpty())
                {
                    this.bidData.BidDataHolder.AllElements.AddRange(this.bidData.COData.ReadPairs.ConvertElementPairsToElementInfoCSList(bidData.DocumentHolder.CurrentProjectDocument));


                    // The extra columns depend on the opening size type. If every read pair is
                    // OffsetOpening, offset columns are used; if every pair is DefinedSize,
                    // defined-size columns are used; a mix gets the general set. With no read
                    // pairs, the current columns are kept.
                    if (this.bidData.COData.ReadPairs.All(x => x.OpeningDimensionsType == OpeningSizeType.OffsetOpening))
                    {

                        this.bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumnsByOffset();
                    }
                    else if (this.bidData.COData.ReadPairs.All(x => x.OpeningDimensionsType == OpeningSizeType.DefinedSize))
                    {

                        this.bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumnsDefinedSize();
                    }
                    else
                    {
                        this.bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumns();
                    }


                }

                // The table is built from AllElements and the columns first, and then the tree is
                // refreshed.
                bidData.BidDataHolder.BuildTable();
                bidData.UpdateTree();

                winReadCoData = null;
            }
        }



        /// <summary>
        /// The splitter distance is read inside try, so an exception there is ignored and the
        /// location and size are still stored.
        /// </summary>
        private void SavePosition()
        {
            _locationX = Location.X;
            _locationY = Location.Y;
            height = this.Height;
            width = this.Width;
            try
            {
                _splitterDistance = this.bidData.splitContainerTreeAndDataGridView.SplitterDistance;
            }
            catch { }

        }

        /// <summary>
        /// A saved X of 0 counts as nothing saved, so a form that was closed at X = 0 reopens at
        /// (100, 100) with its designer size.
        /// </summary>
        private void SetPosition()
        {
            if (_locationX != 0)
            {
                Location = new Point(FormHtmlReader._locationX, FormHtmlReader._locationY);
                this.Size = new Size(width, height);

                try
                {
                    this.bidData.splitContainerTreeAndDataGridView.SplitterDistance = _splitterDistance;
                }
                catch { }
            }
            else
            {
                Location = new Point(100, 100);
            }
        }

        /// <summary>
        /// The sender and event arguments are ignored, and the configured help is shown.
        /// </summary>
        public void OpenHelp(object sender, HelpEventArgs hlpevent)
        {
            ObvoTra.Utilities.AppDomainUtils.ConfigAppDomain.ShowHelp();
        }

        /// <summary>
        /// Grid cells are colored only after the form is shown. A failure while selecting elements
        /// in the project is ignored, so the coloring still runs.
        /// </summary>
        protected virtual void FormHtmlReader_Shown(object sender, EventArgs e)
        {
            try
            {
                if (this.bidData._elementViewControl != null)
                {

                    this.bidData._elementViewControl.SelectElementsInProject(false);
                }
            }
            catch { }

            this.bidData.ColorCells();

        }

        /// <summary>
        /// Releases the designer components container, if there is one, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The data properties of bidData are set to null here and filled later by other code.
        /// StartPosition is Manual so that Location is used, and SetPosition sets it again on Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHtmlReader));
            this.bidData = new UcBidDataCO();
            this.SuspendLayout();
            // 
            // bidData
            // 
            this.bidData.AllowMultiCategory = true;
            this.bidData.COData = null;
            this.bidData.CONFIG = null;
            this.bidData.Dock = DockStyle.Fill;
            this.bidData.DocumentHolder = null;
            this.bidData.GroupFields = null;
            this.bidData.ITreeViewController = null;
            this.bidData.Location = new Point(6, 6);
            this.bidData.Margin = new Padding(15);
            this.bidData.Name = "bidData";
            this.bidData.Size = new Size(919, 340);
            this.bidData.TabIndex = 0;
            this.bidData.TreeRows = null;
            this.bidData.TreeViewRootName = null;
            // 
            // FormHtmlReader
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(931, 352);
            this.Controls.Add(this.bidData);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Location = new Point(100, 100);
            this.MinimumSize = new Size(603, 184);
            this.Name = "FormHtmlReader";
            this.Padding = new Padding(6);
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Read Interference Check Data";
            this.FormClosing += new FormClosingEventHandler(this.FormHtmlReader_FormClosing);
            this.Load += new EventHandler(this.FormHtmlReader_Load);
            this.Shown += new EventHandler(this.FormHtmlReader_Shown);
            this.ResumeLayout(false);
        }
    }
}

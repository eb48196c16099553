/*
 * Builds the WinForms reader form, which shows element pairs from a ModelDataAnalyzer as a table
 * and a tree, and then shows it modally or modelessly. The constructor fixes the dialog mode from
 * the configuration. InitFormData must run before ShowReadHtmlForm, because it creates the form
 * that the show step uses. In modeless mode the form is shown from Revit's Idling event, which
 * also runs queued actions, one per idle call, from a static queue that any code can fill through
 * EnqueueTask. Once the form is disposed, the handler runs one last queued action and
 * unsubscribes.
 */
using ObvoTra.DataAnalytics.BusinessLogic.SessionProcessing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.Common.UI;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.BuisnessLogic.BidData;
using ObvoTra.CutOpening.Structural.BuisnessLogic.OpeningFilters.OpeningFilters.OpeningHostFilters;
using ObvoTra.CutOpening.Structural.BuisnessLogic.TableBuilder.Openings;
using ObvoTra.CutOpening.Structural.Commands;
using ObvoTra.CutOpening.Structural.Forms.Controllers;
using ObvoTra.CutOpening.Structural.Forms.MenuControllers;
using ObvoTra.CutOpening.Structural.LibraryLocation;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.CollectionsByConfigs;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.PipeFamilyUtils;
using ObvoTra.CutOpening.Structural.Services.OpeningUtils.LevelSelectors;
using ObvoTra.CutOpening.Structural.Services.TableBuilderHelper;
using ObvoTra.CutOpening.Structural.Validity;
using ObvoTra.ElementUtils;
using ObvoTra.ProgressBar;
using ObvoTra.Wpf.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using ObvoTra.Common.Excecutors.Abstraction;
using ObvoTra.Common.Excecutors.AppDomainBasedStatic;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.DataAnalytics;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObvoTra.Global.CollectionsAndts;

using ObvoTra.Revit.Extentions.BIDGUI.CommandsController;
using ObvoTra.Revit.Extentions.BIDGUI.Interfaces;
using ObvoTra.GlobalConstants;
using ObvoTra.BimCore.XmlTwinning;
using ObvoTra.ElementExtentions;
using ObvoTra.Utilities;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.OpeningInterferenceReader
{
    public class ReaderShowManger
    {
        // ========================
        //      Public fields
        // ------------------------
        public FormHtmlReader formHtmlReader;
        /// <summary>
        /// A fixed key for this reader's modeless session. It is given to bidData, used for the
        /// dynamic section box, and passed to TaskExecutor.RemoveModellesTaskExecutor before a
        /// modal show.
        /// </summary>
        public static string ModelessDomainName = "BF58CF81-189D-4162-ACD0-05170CD61D38";
        // ========================
        //    Protected fields
        // ------------------------
        protected CoBimCoreManager _coCore;
        /// <summary>
        /// Set to true only on the modeless path of ShowReadHtmlForm. The Idling handler shows the
        /// form only while this is true.
        /// </summary>
        protected bool CanShowForm = false;
        // ========================
        //     Private fields
        // ------------------------
        private UIApplication revitApp;

        //==============================================================
        //                            Tasks queue
        // ------------------------------------------------------------
        private static Queue<Action> _tasks = new Queue<Action>();

        /// <summary>
        /// The queue is static, so every instance shares it, along with the Idling handler that
        /// drains it.
        /// </summary>
        public static Queue<Action> Tasks
        {
            get { return _tasks; }
            set { _tasks = value; }
        }

        /// <summary>
        /// Locks the queue object, the same lock ProceedTasks takes, so adding a task never
        /// overlaps with a dequeue.
        /// </summary>
        public static void EnqueueTask(Action task)
        {
            lock (_tasks)
            {
                _tasks.Enqueue(task);
            }
        }
        public BidDataCommandsController PredefinedCommandsController;
        // =====================
        //           Props
        // ---------------------


        public HashSet<long> PredefinedCategories { get; set; }
        public ObvoTra.Global.FormDialogType FormDialogType = ObvoTra.Global.FormDialogType.Modeless;

        private ConfigurationVM _config;
        private string _initialHtmlPath;

        public ReaderShowManger(UIApplication uiApp, ConfigurationVM config, string initialHtmlPath)
        {
            _coCore = new CoBimCoreManager(uiApp, false);
            _config = config;
            this._initialHtmlPath = initialHtmlPath;
            // The form is modeless only when a config is given and its
            // MainSettings.UseModelessDialogs is true. A null config gives a modal form.
            FormDialogType = config != null && config.MainSettings.UseModelessDialogs ? ObvoTra.Global.FormDialogType.Modeless : ObvoTra.Global.FormDialogType.Modal;
            PredefinedCommandsController = new BidDataMenuCommands_Reader();
        }
        #region == InitFormData for all inside Revit environment forms ==

        /// <summary>
        /// Always returns true. Errors from building the form are not caught here; they reach the
        /// caller.
        /// </summary>
        public bool InitFormData(ModelDataAnalyzer modelData,  string libraryLocation)
        {
            bool retVal = true;

            IntializeReaderForm(libraryLocation, modelData);

            return retVal;
        }

        private void IntializeReaderForm(string libraryLocation, ModelDataAnalyzer modelData)
        {
            // Creates a fresh form each time, replacing any earlier formHtmlReader, and wires it
            // to this manager's core manager.
            formHtmlReader = new FormHtmlReader(_coCore);
            formHtmlReader.bidData.ModelessDomainName = ModelessDomainName;
            formHtmlReader.bidData.COData = modelData;

            formHtmlReader.bidData.TreeViewMenu = new TreeViewContexMenu(formHtmlReader.bidData);
            formHtmlReader.bidData.TreeViewMenu.AddReverseTreeMenuItemForTreeView();
            formHtmlReader.bidData.TreeViewMenu.AssignHandlersForReaderTreeView();

            // This must follow the tree menu setup and come before InitializeContentControllers,
            // which runs with the controller chosen here.
            AssignInitialTreeViewControllerBySettings();

            formHtmlReader.Name = GlobalParametersOpenings.FormNameReadElementsModless;
            formHtmlReader.bidData.ButtonSelectCategories.Visible = false;

            formHtmlReader.Text = CutOpeningMui.GetString("ReadElementsForm");
            formHtmlReader.bidData.ButtonOK.Text = CutOpeningMui.GetString("buttonSaveActiveView");
            // This sets the default extra columns. The pair-type checks below may replace them, so
            // it must run before those checks.
            AssignMainDataForBidDataControl(libraryLocation);

            formHtmlReader.InitializeHtmlFileBrowseAndColorLegendControls(_initialHtmlPath);

            // Both delegates are set before BuildTable below, so the first table build already
            // uses them.
            formHtmlReader.bidData.BidDataHolder.AddAdditionalDataForTable = TableBuilderExtensions.AddReadHtmlMainOpeningsData;
            formHtmlReader.bidData.BidDataHolder.CollectedParametersFiltering = TableBuilderExtensions.FilterOutParameterForReadForm;

            //==============================
            //CO9 new pairs implementation
            // --------------------------

            if (!CollectionUtils.IsNullOrEmpty(modelData.InsertedPairs))
            {
                // The parser collects the inserted pairs' elements before the pairs are turned
                // into rows for the current project document.
                _coCore.BimParser.CollectElementsForElementPairs(modelData.InsertedPairs);
                formHtmlReader.bidData.BidDataHolder.AllElements = ElementPairUtils.ConvertElementPairsToElementInfoCSList(modelData.InsertedPairs, _coCore.DocH.CurrentProjectDocument);
            }

            if (!CollectionUtils.IsNullOrEmpty(modelData.ReadPairs))
            {
                // Appends the read pairs after any inserted pairs, so inserted pairs come first in
                // the table.
                formHtmlReader.bidData.BidDataHolder.AllElements.AddRange(ElementPairUtils.ConvertElementPairsToElementInfoCSList(modelData.ReadPairs, _coCore.DocH.CurrentProjectDocument));

                // The list is known to be non-empty here. If every read pair is Offset, the offset
                // column set is used; if every one is DefinedSize, the defined-size set is used. A
                // mix, for example two Offset pairs and one DefinedSize pair, fails both checks
                // and keeps the columns set in AssignMainDataForBidDataControl.
                if (modelData.ReadPairs.All(x => x.OpeningDimensionsType == OpeningSizeType.Offset))
                {
                    formHtmlReader.bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumnsByOffset();
                }
                else if (modelData.ReadPairs.All(x => x.OpeningDimensionsType == OpeningSizeType.DefinedSize))
                {
                    formHtmlReader.bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumnsDefinedSize();
                }
            }

            // assign some commands from CommandsController!
            if(PredefinedCommandsController != null)
            {
                // The controller gets the form's bidData before it is handed to
                // InitializeCommandsManager.
                PredefinedCommandsController.BidData = formHtmlReader.bidData;
            }
            
            formHtmlReader.bidData.InitializeCommandsManager(PredefinedCommandsController);
            // Clears the active document's selection before the content controllers start.
            SelectionUtils.ClearSelection(_coCore.DocH.ActiveUiDocument);
            formHtmlReader.bidData.InitializeContentControllers(false
                                                              , false // removed the loading procedure from here.
                                                              , true
                                                              , ""
                                                              , ""
                                                              , "");
            // The table is built first, then the tree is updated from it, after all columns,
            // elements and delegates have been set.
            formHtmlReader.bidData.BidDataHolder.BuildTable();

            formHtmlReader.bidData.UpdateTree();

            formHtmlReader.bidData.InitializeDynamicSectionBox(ModelessDomainName);

            formHtmlReader.bidData.CreateShowOpeningHostCheckBox();
        }

        private void AssignInitialTreeViewControllerBySettings()
        {
            // Chooses the tree layout from the persisted last settings: Reversed gives the
            // host-element controller, and otherwise the cutting-element controller is used.
            ReadElementsTreeViewSettings readElementsTreeViewSettings = Persistance.ReadElementsLastTreeViewController.GetLastSettings();
            if (readElementsTreeViewSettings.Reversed)
            {
                formHtmlReader.bidData.ITreeViewController = new TreeViewControllerOpeningsByHostElement(formHtmlReader.bidData);
            }
            else
            {
                formHtmlReader.bidData.ITreeViewController = new TreeViewControllerOpeningsByCuttingElement(formHtmlReader.bidData);
            }
        }

        #region == Set Props and InitData ==

        protected void AssignMainDataForBidDataControl(string libraryLocation)
        {
            formHtmlReader.bidData.LibraryLocation = libraryLocation;

            formHtmlReader.bidData.AllowMultiCategory = true;
            formHtmlReader.bidData.DocumentHolder = _coCore.DocH;
            // These columns stay in the table but are hidden from the user.
            formHtmlReader.bidData.BidDataHolder.HiddenColumns = new List<string>() { GlobalParametersOpenings.ColumnNamePairGuid, "COPseudoUID" };
            formHtmlReader.bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumns();
            formHtmlReader.bidData.BidDataHolder.ReadOnlyColumnsColumns = GlobalParametersOpenings.ReadOnlyModelOpeningColumns();

            // Both holders share one DocumentHolder, the core manager's DocH set just above.
            formHtmlReader.bidData.BidDataHolder.DocumentHolder = formHtmlReader.bidData.DocumentHolder;

            formHtmlReader.bidData.BidDataHolder.PredefinedCategories = PredefinedCategories;

            formHtmlReader.bidData.BidDataHolder.FormDefaultGrouping = GlobalParametersOpenings.DefaultInitialGrouping();
            formHtmlReader.bidData.BidDataHolder.FormDefaultParameters = GlobalParametersOpenings.DefaultInitialOpeningsParameters();
        }

        #endregion
        #endregion



        /// <summary>
        /// Running Reader Form Block
        /// </summary>
        /// <returns></returns>
        public Result ShowReadHtmlForm()
        {
            // In modeless mode this returns Cancelled, because the form is only shown later on
            // Idling. An exception while setting up or showing the form is shown and gives Failed.
            Result retVal = Result.Cancelled;

            try
            {
                // The OK handler and button text are set on each show, so InitFormData must
                // already have created formHtmlReader.
                formHtmlReader.FormDialogType = FormDialogType;
                formHtmlReader.bidData.OKClick += formHtmlReader.buttonSaveXML_Click;
                formHtmlReader.bidData.ButtonOK.Text = CutOpeningMui.GetString("buttonSaveActiveView");
                if (FormDialogType == ObvoTra.Global.FormDialogType.Modal)
                {
                    // Before a modal show, any modeless task executor registered under this
                    // reader's domain name is removed.
                    TaskExecutor.RemoveModellesTaskExecutor(ModelessDomainName);
                    // In modal mode the result is Succeeded only when the dialog closes with OK;
                    // any other dialog result keeps Cancelled.
                    if (formHtmlReader.ShowDialog() == DialogResult.OK)
                    {
                        retVal = Result.Succeeded;
                    }
                }
                else if (FormDialogType == ObvoTra.Global.FormDialogType.Modeless
                        && !FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameReadElementsModless))
                {
                    formHtmlReader.bidData.ButtonCancel.Text = CutOpeningMui.GetString("buttonClose");
                    // In modeless mode the form is not shown here. It appears on the next Idling
                    // call, once CanShowForm is true.
                    _coCore.DocH.UiApp.Idling += revitApp_Idling;
                    CanShowForm = true;
                }
            }
            catch (Exception ex)
            {
                retVal = Result.Failed;
                MessageBoxUtilities.ShowMessage(ex.Message, MessageBoxIcon.Hand);
            }

            return retVal;
        }


        protected void revitApp_Idling(object sender, IdlingEventArgs e)
        {
            // Once the user has closed the form, one last pending task runs, the reference is
            // dropped, and the handler detaches itself from the application that raised the event.
            if (formHtmlReader.IsDisposed)
            {
                UIApplication app = (UIApplication)sender;
                ProceedTasks();
                formHtmlReader = null;
                app.Idling -= revitApp_Idling;
            }
            else
            {
                if (formHtmlReader != null)
                {
                    // Show is called only while the form is hidden, so later idle calls skip it
                    // and go straight to the task step.
                    if (!formHtmlReader.Visible && CanShowForm)
                    {
                        formHtmlReader.Show(new ObvoTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls.FormWrapper());
                    }

                    // Only one task runs per idle call, so several queued actions are spread over
                    // several Idling events.
                    ProceedTasks();
                }
            }
        }

        private void ProceedTasks()
        {
            try
            {
                // The task runs while the queue lock is still held. If it throws, it has already
                // been dequeued, so it is not retried; the message is shown to the user instead.
                lock (_tasks)
                {
                    if (_tasks.Count > 0)
                    {
                        Action action = _tasks.Dequeue();
                        action.Invoke();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxUtilities.ShowMessage(ex.Message, MessageBoxIcon.Hand);
            }
        }
    }
}

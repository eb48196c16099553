using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using ObvoTra.Common.Excecutors.AppDomainBasedStatic;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.Forms.Controllers;
using ObvoTra.CutOpening.Structural.Forms.MenuControllers;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.CutOpening.Structural.Services.TableBuilderHelper;
using ObvoTra.ElementUtils;
using ObvoTra.Utilities;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings
{
    /// <summary>
    /// Builds the insert/modify openings form with its inserter, updater, joiners and unjoiner, and shows it
    /// either modal or beside Revit, where the Idling event shows the form and runs queued tasks one at a
    /// time (as ReaderShowManger does for the reader).
    /// </summary>
    public class InsertModifyOpeningsShowManger
    {
        public FormInsertModifyOpenings formInsertModifyOpenings;
        public static string ModelessDomainName = "6A1E2F3C-9D47-4B2A-8C15-2E7F0B9D4A61";
        public ObvoTra.Global.FormDialogType FormDialogType = ObvoTra.Global.FormDialogType.Modeless;

        protected CoBimCoreManager _coCore;
        protected bool CanShowForm = false;

        private static readonly Dictionary<string, Queue<Action>> _tasks = new Dictionary<string, Queue<Action>>();
        private readonly ConfigurationVM _config;
        private readonly string _xmlFilePath;

        public static void EnqueueTask(Action task)
        {
            Enqueue(ModelessDomainName, task);
        }

        /// <summary>
        /// Queues the task of a domain: each manager's form runs the tasks of its own domain only.
        /// </summary>
        protected static void Enqueue(string domainName, Action task)
        {
            lock (_tasks)
            {
                if (!_tasks.TryGetValue(domainName, out var tasks))
                {
                    _tasks[domainName] = tasks = new Queue<Action>();
                }
                tasks.Enqueue(task);
            }
        }

        /// <summary>
        /// The modeless domain of this manager's form: each derived manager has its own.
        /// </summary>
        protected virtual string DomainName => ModelessDomainName;

        public InsertModifyOpeningsShowManger(UIApplication uiApp, ConfigurationVM config, string xmlFilePath)
        {
            _coCore = new CoBimCoreManager(uiApp, false);
            _config = config;
            _xmlFilePath = xmlFilePath;
            // A null config falls back to Modal, as for the reader.
            FormDialogType = config != null && config.MainSettings.UseModelessDialogs ? ObvoTra.Global.FormDialogType.Modeless : ObvoTra.Global.FormDialogType.Modal;
        }

        /// <summary>
        /// Builds the form on the pairs stored in the document and, unless revision, those of the file.
        /// False when the file holds no pairs, or in revision when none are stored.
        /// </summary>
        public bool InitFormData(SelectedOpeningFamilyNames familyNames, string libraryLocation, bool revision)
        {
            var recalculated = new RecalculatedPairProvider(_coCore, new PairInfoFillerProvider(_coCore));
            formInsertModifyOpenings = CreateForm(recalculated);
            formInsertModifyOpenings.Name = GlobalParametersOpenings.FormNameInsertModifyOpenings;

            var modelData = new ModelDataAnalyzer
            {
                CoCore = _coCore,
                Mode = revision ? WorkMode.Revision : WorkMode.InsertNewEditOpenings,
                InsertedPairs = ElementPairCollection.ExtractExistingPairsFromDocument(_coCore.DocH)
            };
            _coCore.BimParser.CollectElementsForElementPairs(modelData.InsertedPairs);
            MarkOpeningsToUpdate(modelData.InsertedPairs, recalculated);

            SetUpGrid(modelData, libraryLocation);
            formInsertModifyOpenings.bidData.CONFIG = _config;
            familyNames.AssignGlobalConstants();
            formInsertModifyOpenings.InitializeXMLFileBrowseControl(familyNames, !revision, _xmlFilePath);
            InitializeCommandsAndControllers(revision);

            var bidData = formInsertModifyOpenings.bidData;
            if (revision)
            {
                if (modelData.InsertedPairs.IsNullOrEmpty())
                {
                    return false;
                }
                bidData.BidDataHolder.BuildTable();
                bidData.UpdateTree();
            }
            else if (!bidData.AnalyzeXMLData(_xmlFilePath, false))
            {
                return false;
            }
            bidData.InitializeDynamicSectionBox(ModelessDomainName);
            return true;
        }

        /// <summary>
        /// The form with the openings inserter, the auto and selected-rows joiners, the unjoiner and the updater.
        /// </summary>
        protected FormInsertModifyOpenings CreateForm(RecalculatedPairProvider recalculated)
        {
            var inserter = new OpeningInserterFactory().Construct(_coCore);
            return new FormInsertModifyOpenings(inserter,
                                                new OpeningsJoiner(_coCore, recalculated, inserter, true),
                                                new OpeningsJoiner(_coCore, recalculated, inserter, false),
                                                new OpeningsUnjoiner(_coCore, inserter),
                                                new OpeningUpdaterFactory(_coCore, inserter));
        }

        /// <summary>
        /// Marks the stored pairs whose opening no longer stands where the pair's elements put it now.
        /// </summary>
        protected static void MarkOpeningsToUpdate(IEnumerable<ElementPair> insertedPairs, RecalculatedPairProvider recalculated)
        {
            foreach (var pair in insertedPairs.Where(x => x.oElement != null))
            {
                var now = recalculated.Provide(pair);
                pair.UpdateRequiredForOpening = now == null || !now.InsertedPoint.GetXYZ().IsAlmostEqualTo(LocationUtils.GetLocationPointPoint(pair.oElement));
            }
        }

        /// <summary>
        /// The grid of the form on the pairs: its data, document, columns and tree.
        /// </summary>
        protected void SetUpGrid(ModelDataAnalyzer modelData, string libraryLocation)
        {
            var bidData = formInsertModifyOpenings.bidData;
            bidData.COData = modelData;
            bidData.ModelessDomainName = DomainName;
            bidData.LibraryLocation = libraryLocation;
            bidData.AllowMultiCategory = true;
            bidData.DocumentHolder = _coCore.DocH;
            bidData.BidDataHolder.DocumentHolder = _coCore.DocH;
            bidData.BidDataHolder.HiddenColumns = new List<string> { GlobalParametersOpenings.ColumnNamePairGuid, "COPseudoUID" };
            bidData.BidDataHolder.AdditionalVisibleColumns = GlobalParametersOpenings.AdditionalHtmlOpeningColumns();
            bidData.BidDataHolder.ReadOnlyColumnsColumns = GlobalParametersOpenings.ReadOnlyModelOpeningColumns();
            bidData.BidDataHolder.FormDefaultGrouping = GlobalParametersOpenings.DefaultInitialGrouping();
            bidData.BidDataHolder.FormDefaultParameters = GlobalParametersOpenings.DefaultInitialOpeningsParameters();
            bidData.BidDataHolder.AddAdditionalDataForTable = TableBuilderExtensions.AddReadHtmlMainOpeningsData;
            bidData.ITreeViewController = new TreeViewControllerOpeningsByCuttingElement(bidData);
            bidData.ButtonSelectCategories.Visible = false;
        }

        /// <summary>
        /// The grid's menu commands and OK on the form's handlers, the Revit selection cleared, and the content
        /// controllers, loading the elements from the pairs' data when asked.
        /// </summary>
        protected void InitializeCommandsAndControllers(bool loadElementsFromData)
        {
            var bidData = formInsertModifyOpenings.bidData;
            bidData.InitializeCommandsManager(new BidDataMenuCommands_InsertModify(formInsertModifyOpenings) { BidData = bidData });
            bidData.OKClick += formInsertModifyOpenings.buttonAgreeAndProceed_Click;
            SelectionUtils.ClearSelection(_coCore.DocH.ActiveUiDocument);
            bidData.InitializeContentControllers(false, loadElementsFromData, true, "", "", "");
        }

        /// <summary>
        /// Modal: Succeeded once the form is closed (its work is committed as it goes, at once: a queue that an
        /// earlier modeless run registered for the domain is taken out). Modeless: Cancelled, the form is shown
        /// on the next Idling.
        /// </summary>
        public Result ShowInsertModifyOpeningsForm(bool revision)
        {
            Result retVal = Result.Cancelled;
            if (FormDialogType == ObvoTra.Global.FormDialogType.Modal)
            {
                TaskExecutor.RemoveModellesTaskExecutor(DomainName);
                formInsertModifyOpenings.ShowDialog();
                retVal = Result.Succeeded;
            }
            else if (!FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(formInsertModifyOpenings.Name))
            {
                formInsertModifyOpenings.bidData.ButtonCancel.Text = CutOpeningMui.GetString("buttonClose");
                _coCore.DocH.UiApp.Idling += revitApp_Idling;
                CanShowForm = true;
            }
            return retVal;
        }

        protected void revitApp_Idling(object sender, IdlingEventArgs e)
        {
            if (formInsertModifyOpenings.IsDisposed)
            {
                ProceedTasks();
                ((UIApplication)sender).Idling -= revitApp_Idling;
            }
            else
            {
                if (!formInsertModifyOpenings.Visible && CanShowForm)
                {
                    formInsertModifyOpenings.Show(new ObvoTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls.FormWrapper());
                }
                ProceedTasks();
            }
        }

        private void ProceedTasks()
        {
            lock (_tasks)
            {
                if (_tasks.TryGetValue(DomainName, out var tasks) && tasks.Count > 0)
                {
                    tasks.Dequeue().Invoke();
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.BuisnessLogic.StructuralOpenings;
using ObvoTra.CutOpening.Structural.Forms.Controllers;
using ObvoTra.CutOpening.Structural.Forms.MenuControllers;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.CutOpening.Structural.Services.TableBuilderHelper;
using ObvoTra.ElementUtils;
using ObvoTra.Utilities;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpenings
{
    /// <summary>
    /// Builds the structural openings form: the stored structural pairs and the new ones found behind the
    /// architectural openings by the structural openings settings, in the openings grid, with the openings
    /// inserter, updater, joiners and unjoiner on the structural pairs. Shows it modal, or beside Revit where
    /// the Idling event shows the form and runs queued tasks one at a time (as InsertModifyOpeningsShowManger).
    /// </summary>
    public class StructuralOpeningsShowManger
    {
        public FormInsertModifyStructuralOpenings formInsertModifyStructuralOpenings;
        public static string ModelessDomainName = "0D5B8E27-4C19-4F6A-B3E2-9A71C6D4F208";
        public ObvoTra.Global.FormDialogType FormDialogType = ObvoTra.Global.FormDialogType.Modeless;

        protected CoBimCoreManager _coCore;
        protected bool CanShowForm = false;

        private static Queue<Action> _tasks = new Queue<Action>();

        public static void EnqueueTask(Action task)
        {
            lock (_tasks)
            {
                _tasks.Enqueue(task);
            }
        }

        public StructuralOpeningsShowManger(UIApplication uiApp, ConfigurationVM config)
        {
            _coCore = new CoBimCoreManager(uiApp, false);
            // The configuration only chooses modal or modeless: its MEP rules do not apply to structural pairs.
            FormDialogType = config != null && config.MainSettings.UseModelessDialogs ? ObvoTra.Global.FormDialogType.Modeless : ObvoTra.Global.FormDialogType.Modal;
        }

        /// <summary>
        /// False when the library holds no opening families for the document's unit system, or when there
        /// are neither stored nor new structural pairs.
        /// </summary>
        public bool InitFormData(string libraryLocation)
        {
            var familyNames = SelectedOpeningFamilyNames.OpenConfig(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), _coCore.DocH.CurrentProjectDocument.DisplayUnitSystem);
            if (!familyNames.ExtractAvailableFamiliesAndCheckSelected(libraryLocation))
            {
                return false;
            }
            var settings = StructuralOpeningsSettings.ConstructRepository().Read();
            var recalculated = new RecalculatedPairProvider(_coCore, new StructuralPairInfoFillerProvider(_coCore, settings));
            var inserter = new OpeningInserter(_coCore, recalculated);
            formInsertModifyStructuralOpenings = new FormInsertModifyStructuralOpenings(settings, inserter,
                                                                                        new OpeningsJoiner(_coCore, recalculated, inserter, true),
                                                                                        new OpeningsJoiner(_coCore, recalculated, inserter, false),
                                                                                        new OpeningsUnjoiner(_coCore, inserter),
                                                                                        new StructuralOpeningUpdaterFactory(_coCore, inserter, recalculated));
            formInsertModifyStructuralOpenings.Name = GlobalParametersOpenings.FormNameInsertModifyStructuralOpenings;
            formInsertModifyStructuralOpenings.Text = CutOpeningMui.GetString("cStructuralOpenings", "Structural Openings");

            var modelData = new ModelDataAnalyzer
            {
                CoCore = _coCore,
                Mode = WorkMode.InsertNewEditOpenings,
                InsertedPairs = StructuralElementPairCollection.ExtractExistingStructuralPairsFromDocument(_coCore.DocH)
            };
            _coCore.DocH.CollectElementsForStructuralOpeningElementPairs(modelData.InsertedPairs);
            modelData.ReadPairs = new StructuralPairsProvider(_coCore, settings, recalculated).Provide();
            modelData.FilterReadPairsByAlreadyInsertedForXMLRead();

            var bidData = formInsertModifyStructuralOpenings.bidData;
            bidData.COData = modelData;
            bidData.ModelessDomainName = ModelessDomainName;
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

            familyNames.AssignGlobalConstants();
            formInsertModifyStructuralOpenings.InitializeXMLFileBrowseControl(familyNames, false);

            var commands = new BidDataMenuCommands_InsertModify(formInsertModifyStructuralOpenings) { BidData = bidData };
            bidData.InitializeCommandsManager(commands);
            bidData.OKClick += formInsertModifyStructuralOpenings.buttonAgreeAndProceed_Click;
            SelectionUtils.ClearSelection(_coCore.DocH.ActiveUiDocument);
            bidData.InitializeContentControllers(false, true, true, "", "", "");

            if (modelData.InsertedPairs.IsNullOrEmpty() && modelData.ReadPairs.IsNullOrEmpty())
            {
                return false;
            }
            bidData.BidDataHolder.BuildTable();
            bidData.UpdateTree();
            bidData.InitializeDynamicSectionBox(ModelessDomainName);
            return true;
        }

        /// <summary>
        /// Modal: Succeeded once the form is closed (its work is committed as it goes). Modeless: Cancelled,
        /// the form is shown on the next Idling.
        /// </summary>
        public Result ShowInsertModifyStructuralOpeningsForm()
        {
            Result retVal = Result.Cancelled;
            if (FormDialogType == ObvoTra.Global.FormDialogType.Modal)
            {
                formInsertModifyStructuralOpenings.ShowDialog();
                retVal = Result.Succeeded;
            }
            else if (!FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameInsertModifyStructuralOpenings))
            {
                formInsertModifyStructuralOpenings.bidData.ButtonCancel.Text = CutOpeningMui.GetString("buttonClose");
                _coCore.DocH.UiApp.Idling += revitApp_Idling;
                CanShowForm = true;
            }
            return retVal;
        }

        protected void revitApp_Idling(object sender, IdlingEventArgs e)
        {
            if (formInsertModifyStructuralOpenings.IsDisposed)
            {
                ProceedTasks();
                ((UIApplication)sender).Idling -= revitApp_Idling;
            }
            else
            {
                if (!formInsertModifyStructuralOpenings.Visible && CanShowForm)
                {
                    formInsertModifyStructuralOpenings.Show(new ObvoTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls.FormWrapper());
                }
                ProceedTasks();
            }
        }

        private static void ProceedTasks()
        {
            lock (_tasks)
            {
                if (_tasks.Count > 0)
                {
                    _tasks.Dequeue().Invoke();
                }
            }
        }
    }
}

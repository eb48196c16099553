using System;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.BuisnessLogic.StructuralOpenings;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.Utilities;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpenings
{
    /// <summary>
    /// Builds the structural openings form: the stored structural pairs and the new ones found behind the
    /// architectural openings by the structural openings settings, in the openings grid, with the openings
    /// inserter, updater, joiners and unjoiner on the structural pairs. Shown as the insert/modify openings
    /// form is, modal or beside Revit, its work queued in its own domain.
    /// </summary>
    public class StructuralOpeningsShowManger : InsertModifyOpeningsShowManger
    {
        public static new string ModelessDomainName = "33B4A9D0-36EC-4CE5-80BF-397EBB8CE601";

        public static new void EnqueueTask(Action task)
        {
            Enqueue(ModelessDomainName, task);
        }

        protected override string DomainName => ModelessDomainName;

        public StructuralOpeningsShowManger(UIApplication uiApp, ConfigurationVM config) : base(uiApp, config, "")
        {
            // The configuration only chooses modal or modeless: its MEP rules do not apply to structural pairs.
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
            formInsertModifyOpenings = new FormInsertModifyStructuralOpenings(settings, inserter,
                                                                              new OpeningsJoiner(_coCore, recalculated, inserter, true),
                                                                              new OpeningsJoiner(_coCore, recalculated, inserter, false),
                                                                              new OpeningsUnjoiner(_coCore, inserter),
                                                                              new StructuralOpeningUpdaterFactory(_coCore, inserter, recalculated));
            formInsertModifyOpenings.Name = GlobalParametersOpenings.FormNameInsertModifyStructuralOpenings;
            formInsertModifyOpenings.Text = CutOpeningMui.GetString("cStructuralOpenings", "Structural Openings");

            var modelData = new ModelDataAnalyzer
            {
                CoCore = _coCore,
                Mode = WorkMode.InsertNewEditOpenings,
                InsertedPairs = StructuralElementPairCollection.ExtractExistingStructuralPairsFromDocument(_coCore.DocH)
            };
            _coCore.DocH.CollectElementsForStructuralOpeningElementPairs(modelData.InsertedPairs);
            modelData.ReadPairs = new StructuralPairsProvider(_coCore, settings, recalculated).Provide();
            modelData.FilterReadPairsByAlreadyInsertedForXMLRead();

            SetUpGrid(modelData, libraryLocation);
            familyNames.AssignGlobalConstants();
            formInsertModifyOpenings.InitializeXMLFileBrowseControl(familyNames, false);
            InitializeCommandsAndControllers(true);

            if (modelData.InsertedPairs.IsNullOrEmpty() && modelData.ReadPairs.IsNullOrEmpty())
            {
                return false;
            }
            var bidData = formInsertModifyOpenings.bidData;
            bidData.BidDataHolder.BuildTable();
            bidData.UpdateTree();
            bidData.InitializeDynamicSectionBox(ModelessDomainName);
            return true;
        }

        public Result ShowInsertModifyStructuralOpeningsForm()
        {
            return ShowInsertModifyOpeningsForm(false);
        }
    }
}

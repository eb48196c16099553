using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.Utilities;

namespace ObvoTra.CutOpening.Structural.Forms.DamperUI
{
    /// <summary>
    /// The insert/modify openings form for fire dampers: the ducts of an interference report that cross a
    /// host of a mapped type, each with the damper type mapped for the host type and the duct's shape, and
    /// the damper pairs stored there before. OK inserts each damper (an instance of its type) at the
    /// crossing, or updates the one stored there, and stores the pairs. The form always runs beside Revit,
    /// its work queued in its own domain.
    /// </summary>
    public class InsertModifyDampersShowManger : InsertModifyOpeningsShowManger
    {
        public static new string ModelessDomainName = "1588481C-10D5-485F-AD52-4DB85887F542";

        public static new void EnqueueTask(Action task)
        {
            Enqueue(ModelessDomainName, task);
        }

        protected override string DomainName => ModelessDomainName;

        public InsertModifyDampersShowManger(UIApplication uiApp) : base(uiApp, null, "")
        {
            FormDialogType = ObvoTra.Global.FormDialogType.Modeless;
        }

        /// <summary>
        /// False when the library has no opening families (the form loads them before it works), or when
        /// no duct of the report, nor any damper stored before, is in a host of a mapped type.
        /// </summary>
        public bool InitFormData(string libraryLocation, ModelDataAnalyzer modelData, MappingConfiguration mapping, string htmlFilePath)
        {
            var familyNames = SelectedOpeningFamilyNames.OpenConfig(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), _coCore.DocH.CurrentProjectDocument.DisplayUnitSystem);
            if (!familyNames.ExtractAvailableFamiliesAndCheckSelected(libraryLocation))
            {
                return false;
            }
            familyNames.AssignGlobalConstants();

            var filler = new PairInfoFillerProvider(_coCore);
            var recalculated = new RecalculatedPairProvider(_coCore, filler);
            formInsertModifyOpenings = CreateForm(recalculated);
            formInsertModifyOpenings.Name = GlobalParametersOpenings.FormNameInsertModifyDampers;
            formInsertModifyOpenings.Text = CutOpeningMui.GetString("commandInsertDuctAccesories") + " - " + Path.GetFileName(htmlFilePath);

            modelData.CoCore = _coCore;
            modelData.Mode = WorkMode.InsertNewEditOpenings;
            _coCore.BimParser.CollectElementsForElementPairs(modelData.InsertedPairs);
            foreach (var pair in modelData.ReadPairs)
            {
                pair.FamilyAndType = MappedDamperType(pair, mapping, filler);
            }
            modelData.ReadPairs = modelData.ReadPairs.Where(pair => pair.FamilyAndType != null).ToList();
            modelData.InsertedPairs = modelData.InsertedPairs.Where(pair => pair.FamilyAndType != null && pair.FamilyAndType == MappedDamperType(pair, mapping, filler)).ToList();
            if (modelData.ReadPairs.Count == 0 && modelData.InsertedPairs.Count == 0)
            {
                return false;
            }
            MarkOpeningsToUpdate(modelData.InsertedPairs, recalculated);

            SetUpGrid(modelData, libraryLocation);
            formInsertModifyOpenings.InitializeXMLFileBrowseControl(familyNames, false);
            InitializeCommandsAndControllers(true);
            var bidData = formInsertModifyOpenings.bidData;
            bidData.BidDataHolder.BuildTable();
            bidData.UpdateTree();
            bidData.InitializeDynamicSectionBox(ModelessDomainName);
            return true;
        }

        /// <summary>
        /// Without a report: the dampers stored before, to update them. False when no mapping is stored.
        /// </summary>
        public bool InitFormData(string libraryLocation)
        {
            var mapping = MappingPersistance.ReadDampertMappingInfoForDocument(_coCore.DocH.CurrentProjectDocument);
            return mapping != null && InitFormData(libraryLocation, new ModelDataAnalyzer { InsertedPairs = ElementPairCollection.ExtractExistingPairsFromDocument(_coCore.DocH) }, mapping, "");
        }

        public Result ShowInsertModifyOpeningsForm()
        {
            return ShowInsertModifyOpeningsForm(false);
        }

        /// <summary>
        /// "Family : Type" of the damper type mapped for the pair's host type and its duct's shape; null when
        /// the cutting element is not a duct through its host, or nothing is mapped for them.
        /// </summary>
        private string MappedDamperType(ElementPair pair, MappingConfiguration mapping, PairInfoFillerProvider filler)
        {
            if (filler.Provide(pair) == null || pair.IsJoined || pair.CuttingElement.oElement.Category?.Id.Value != (long)BuiltInCategory.OST_DuctCurves)
            {
                return null;
            }
            Element host = pair.HostElement.oElement;
            string hostTypeUniqueId = host.Document.GetElement(host.GetTypeId())?.UniqueId;
            var mapped = mapping.MappingElementsInfo.FirstOrDefault(m => m.HostTypeUniqueId == hostTypeUniqueId
                                                                      && Enum.GetName(typeof(ConnectorProfileType), m.ConnectorShape) == pair.ElementForm.ToString());
            var damperType = mapped == null ? null : _coCore.DocH.CurrentProjectDocument.GetElement(new ElementId(mapped.ElementTypeId)) as FamilySymbol;
            return damperType == null ? null : damperType.FamilyName + " : " + damperType.Name;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.BL.ExtensionMethods;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.FailureHandling;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.ElementExtentions;
using ObvoTra.ElementUtils;
using ObvoTra.Geometry;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.BL
{
    /// <summary>
    /// The Manage Openings work on the stored opening pairs of the manager's document: their analysis against
    /// the model and the configuration (the list of results), and accepting, deleting and exporting openings.
    /// </summary>
    public class CoreController
    {
        private const double Tolerance = 1e-6;
        private readonly CoBimCoreManager _coCore;
        private readonly RecalculatedPairProvider _recalculated;

        public CoreController(CoBimCoreManager coCore)
        {
            _coCore = coCore;
            _recalculated = new RecalculatedPairProvider(coCore, new PairInfoFillerProvider(coCore));
        }

        public DocumentContainer DocH => _coCore.DocH;

        /// <summary>
        /// The analysis results listed in the view.
        /// </summary>
        public ObservableCollection<AnalysisResult> Items { get; } = new ObservableCollection<AnalysisResult>();

        /// <summary>
        /// The results of the pairs that need attention; an opening that still fits its cutting element and host gives none.
        /// </summary>
        public List<AnalysisResult> AnalyseOpenings(List<ElementPair> pairs, ConfigurationVM config)
        {
            _coCore.BimParser.CollectElementsForElementPairs(pairs);
            List<ElementPair> recalculated = pairs.Select(_recalculated.Provide).ToList();
            config?.MarkRejectedSettingByCutElements(pairs.Where((x, i) => recalculated[i] != null).ToList());
            return pairs.Select((x, i) => Analyse(x, recalculated[i])).Where(x => x != null).ToList();
        }

        private AnalysisResult Analyse(ElementPair pair, ElementPair now)
        {
            if (now == null)
            {
                return new AnalysisResult(pair, AnalysisCategory.InvalidOpenings, new List<AnalysisSubgroup> { AnalysisSubgroup.Deleted });
            }
            if (pair.ExcludeCategory == ExcludeCategory.RejectedByConfiguration || pair.ExcludeCategory == ExcludeCategory.MissingConfiguration)
            {
                return new AnalysisResult(pair, AnalysisCategory.NotCompatibleWithConfig, new List<AnalysisSubgroup> { AnalysisSubgroup.Unprocessed });
            }
            if (!pair.IsInserted())
            {
                return pair.OpeningId == 0
                    ? new AnalysisResult(pair, AnalysisCategory.AllNotCreated, new List<AnalysisSubgroup> { AnalysisSubgroup.Unprocessed })
                    : new AnalysisResult(pair, AnalysisCategory.NotCalculated, new List<AnalysisSubgroup> { AnalysisSubgroup.Deleted });
            }

            // The same test as the insert/modify form's, with the sizes beside the point.
            var changes = new List<AnalysisSubgroup>();
            if (!now.InsertedPoint.GetXYZ().IsAlmostEqualTo(LocationUtils.GetLocationPointPoint(pair.oElement)))
            {
                changes.Add(AnalysisSubgroup.Moved);
            }
            if (Math.Abs(now.InsertedDimentions.WidthOrInnerDiameter - pair.InsertedDimentions.WidthOrInnerDiameter) > Tolerance)
            {
                changes.Add(AnalysisSubgroup.WidthChanged);
            }
            if (Math.Abs(now.InsertedDimentions.HeightOrOuterDiameter - pair.InsertedDimentions.HeightOrOuterDiameter) > Tolerance)
            {
                changes.Add(AnalysisSubgroup.HeightChanged);
            }
            if (Math.Abs(now.Depth - pair.Depth) > Tolerance)
            {
                changes.Add(AnalysisSubgroup.DepthChanged);
            }
            pair.UpdateRequiredForOpening = changes.Count > 0;
            return pair.UpdateRequiredForOpening ? new AnalysisResult(pair, AnalysisCategory.Calculated, changes) : null;
        }

        /// <summary>
        /// Updates the pairs' openings as the model asks for them now (as the insert/modify form's revision does),
        /// deleting those whose cutting element or host is gone, and stores the pairs. Gives the listed results
        /// that no longer need attention.
        /// </summary>
        public List<IInterferenceResult> AgreeWithChanges(List<ElementPair> pairs, ConfigurationVM config)
        {
            IOpeningUpdateProvider updater = new OpeningUpdaterFactory(_coCore, new OpeningInserterFactory().Construct(_coCore))
                .Construct(new OpeningUpdaterFactoryArgs(false, WorkMode.Revision));
            var updated = new List<ElementPair>();
            DocH.StartTransaction(CutOpeningMui.GetString("menuItemAcceptChanges", "Accept Changes"), new FailureHandlingPreprocessor(DocH.UiApp));
            CutDocumentManager.LoadOpeningFamilies(DocH.CurrentProjectDocument);
            foreach (ElementPair pair in pairs)
            {
                config?.AssignMissingOpeningsData(pair);
                IOpeningUpdateResult result = updater.Provide(pair);
                if (pair.PairStateType == ElementChangeType.Delete || pair.PairStateType == ElementChangeType.NotFoundStructuralHost ||
                    pair.PairStateType == ElementChangeType.CuttingElementNotFound)
                {
                    pair.PairStateType = ElementChangeType.Delete;
                    pair.oElement.DeleteElement();
                    updated.Add(pair);
                }
                else if (result != null)
                {
                    updated.Add(result.Pair);
                }
            }
            ElementPairCollection.SaveElementPairsWithUpdateExisting(DocH.CurrentProjectDocument, updated);
            DocH.CommitTransaction();

            var settled = new HashSet<string>(updated.Where(x => x.PairStateType == ElementChangeType.Delete || AnalyseOpenings(new List<ElementPair> { x }, config).Count == 0)
                                                     .Select(x => x.PairGuid));
            return Items.Where(x => settled.Contains(x.Pair.PairGuid)).Cast<IInterferenceResult>().ToList();
        }

        /// <summary>
        /// Takes the results out of the listed ones.
        /// </summary>
        public void RemoveItemsFromCollection(List<IInterferenceResult> results)
        {
            foreach (AnalysisResult result in results.OfType<AnalysisResult>())
            {
                Items.Remove(result);
            }
        }

        /// <summary>
        /// Deletes the pairs' openings from the model and their pairs from the stored ones.
        /// </summary>
        public void DeleteItems(List<ElementPair> pairs)
        {
            DocH.StartTransaction(CutOpeningMui.GetString("menuItemDeleteInvalidOpening", "Delete Invalid Opening"), new FailureHandlingPreprocessor(DocH.UiApp));
            DocH.CurrentProjectDocument.Delete(pairs.Where(x => x.IsInserted()).Select(x => x.oElement.Id).ToList());
            pairs.ForEach(x => x.PairStateType = ElementChangeType.Delete);
            ElementPairCollection.SaveElementPairsWithUpdateExisting(DocH.CurrentProjectDocument, pairs);
            DocH.CommitTransaction();
        }

        /// <summary>
        /// Writes the pairs to a chosen XML file as the insert/modify form's export does: as openings to add as
        /// backhost cutouts, at their place in this document; the pairs keep their own state.
        /// </summary>
        public void ExportOpenings(List<ElementPair> pairs)
        {
            var svd = new SaveFileDialog { DefaultExt = "xml", Filter = "XML files (*.xml)|*.xml" };
            if (pairs.Count == 0 || svd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var initial = pairs.ToDictionary(x => x, x => Tuple.Create(x.PairStateType, x.OpeningStatus));
            foreach (ElementPair pair in pairs)
            {
                pair.PairStateType = ElementChangeType.Add;
                pair.OpeningStatus = OpeningType.BackhostOpeningCutout;
                if (pair.HostElement?.DocInfo?.LinkDocInst != null)
                {
                    pair.InsertedPoint = new XYZPoint(pair.HostElement.DocInfo.OfPointInMainDocument(LocationUtils.GetLocationPointPoint(pair.oElement)));
                }
            }
            ApplicationData.SerializeXmlWithPath(new ElementPairCollection(pairs), svd.FileName);
            foreach (ElementPair pair in pairs)
            {
                pair.PairStateType = initial[pair].Item1;
                pair.OpeningStatus = initial[pair].Item2;
            }
            MessageBox.Show(string.Format(CutOpeningMui.GetString("messageSaveSuccessful"), svd.FileName), ConfigAppDomain.GetComponentName(),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

/*
 * Runs a WinForms dialog around a UcBidDataCO grid that lists element pairs and turns the user's
 * row choices into opening changes in the Revit model. The buttons gather grid rows, and the model
 * work runs through TaskExecutor under bidData's modeless domain name. InsertModifyOpening sorts
 * each row's pair by state into unjoin, delete, insert or update. It does this in a first
 * transaction, then checks the pairs after commit and stamps, stores and auto-joins the survivors
 * in later transactions inside one transaction group. The join and unjoin commands run the
 * injected processor chains on the pairs behind the selected rows, and export writes unchanged
 * pairs to an XML file. The window position, size and splitter distance live in static fields, so
 * the next instance of the form reopens where the last one was closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObvoTra.Revit.Extentions.BIDGUI.Utils;
using ObvoTra.Utilities.AppDomainUtils;
using Autodesk.Revit.DB;
using ObvoTra.Common.Excecutors.AppDomainBasedStatic;
using ObvoTra.Common.IO;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.FailureHandling;
using ObvoTra.CutOpening.Structural.Forms.Controllers;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.OpeningUtils;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.CutOpening.Structural.Services.TableBuilderHelper;
using ObvoTra.Geometry;
using ObvoTra.Repository.Data.Factory.Interfaces;
using ObvoTra.Revit.Extentions.BIDGUI.Interfaces;
using ObvoTra.Revit.Extentions.Common.Controls.Modify2.SideBar;
using ObvoTra.Revit.Extentions.Common.Forms;
using ObvoTra.Revit.Extentions.Utilities;
using ObvoTra.CollectionExtensions;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.ElementExtentions;
using ObvoTra.ElementUtils;
using ObvoTra.ElementUtils.StorageClasses;
using ObvoTra.Revit.Extentions.BIDGUI.DocumentHollders;
using ObvoTra.Revit.Extentions.Utilities.ControlUtils;
using ObvoTra.Revit.Extentions.Utilities.Ribbon;
using ObvoTra.Utilities;
using ObvoTra.Utilities.Extensions;
using ObvoTra.Utilities.Mui;
using ObvoTra.ProgressBar;
using ObvoTra.Wpf.Extensions.Primitives;
using Constants = ObvoTra.CutOpening.Structural.GlobalConstants.Constants;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings
{
    /// <summary>
    /// Dialog that processes the openings listed in bidData. Model work is handed to TaskExecutor
    /// with the modeless domain name its show manager gave bidData.
    /// </summary>
    public class FormInsertModifyOpenings : Form, IF1Help
    {
        #region Properties

        
        /// <summary>
        /// File picker built only when InitializeXMLFileBrowseControl runs with initializeBrowse
        /// set; buttonSelectNewFile_Click reads its SelectedPath, so that handler needs this
        /// control to exist.
        /// </summary>
        private UCSelectedFile _ucFileSelection;
        /// <summary>
        /// Family picker built together with _ucFileSelection; while it is null,
        /// InsertModifyOpening skips pushing and saving the family configuration.
        /// </summary>
        private UCSelectedFamily _ucFamilySelectionSelection;
        /// <summary>
        /// Places a new opening for a pair in the Add state and returns its shape, dimensions and
        /// instance; when it is null, Add pairs go to the updater branch instead.
        /// </summary>
        private IValueProvider<ElementPair, OpeningCreationResult> _openingInserter;
        /// <summary>
        /// Builds a fresh updater at the start of each InsertModifyOpening run from the undo flag
        /// and the current work mode.
        /// </summary>
        private IFactory<IOpeningUpdateProvider, OpeningUpdaterFactoryArgs> _openingsUpdaterFactory;
        /// <summary>
        /// Holds the updater from the latest run; it is replaced on every call of
        /// InsertModifyOpening and read only inside that call.
        /// </summary>
        private IValueProvider<ElementPair, IOpeningUpdateResult> _openingsUpdater;
        /// <summary>
        /// Chain used by AutoJoinOpenings on inserted pairs whose joinery settings ask for
        /// auto-join.
        /// </summary>
        private IOpeningProcessorChain _autoOpeningJoiner;
        /// <summary>
        /// Chain run by JoinOpenings_Task on the selected pairs, with all inserted pairs passed as
        /// context.
        /// </summary>
        private IOpeningProcessorChain _openingsJoiner;
        /// <summary>
        /// Chain used both for rows in the Unjoin state during insert/modify and for the separate
        /// unjoin command.
        /// </summary>
        private IOpeningProcessorChain _openingsUnjoiner;
        

        #endregion
        #region Form

        /// <summary>
        /// Static, so the values are shared by every instance of this form; SetPosition takes
        /// _locationX == 0 to mean that no position has been saved yet.
        /// </summary>
        private static int _locationX;
        private static int _locationY;
        public static int height;
        public static int width;
        private static int _splitterDistance;

        private IContainer components;
        /// <summary>
        /// Grid control created in InitializeComponent; its COData, CONFIG and document holder
        /// carry all model access, so callers must fill them before any button is used.
        /// </summary>
        public UcBidDataCO bidData;

        public FormInsertModifyOpenings(IValueProvider<ElementPair, OpeningCreationResult> openingInserter,
                                        IOpeningProcessorChain autoOpeningJoiner,
                                        IOpeningProcessorChain openingsJoiner,
                                        IOpeningProcessorChain openingsUnjoiner,
                                        IFactory<IOpeningUpdateProvider, OpeningUpdaterFactoryArgs> openingsUpdaterFactory)
        {
            // Must run first, because it creates bidData, which the next lines subscribe to.
            InitializeComponent();
            // Skips the event wiring when the form is loaded by the designer, where bidData's
            // handlers have nothing to act on.
            if (!DesignMode)
            {
                bidData.CancelClick += bidData_CancelClick;
            }

            this._openingInserter = openingInserter;
            this._autoOpeningJoiner = autoOpeningJoiner;
            this._openingsJoiner = openingsJoiner;
            this._openingsUnjoiner = openingsUnjoiner;
            this._openingsUpdaterFactory = openingsUpdaterFactory;
        }

        /// <summary>
        /// A click that comes from a drop-down menu item processes only the selected
        /// cutting-element rows. Any other sender, including null, processes all cutting-element
        /// rows, and both cases run with undo set to false.
        /// </summary>
        public virtual void buttonAgreeAndProceed_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rowsToProceed = null;
            if((sender != null) && (sender is ToolStripDropDownItem))
            {
                rowsToProceed = bidData.CollectSelectedCuttingElementRows();
            }
            else
            {
                rowsToProceed = bidData.CollectCuttingElementRows();
            }

            // An empty or null row list ends the click without starting a task.
            if (!rowsToProceed.IsNullOrEmpty())
            {
                // The rows are captured by the lambda, so the list gathered here is the one
                // processed, even if the grid selection changes before the task runs.
                TaskExecutor.ExecuteTaskModalOrModless(() =>
                {
                    InsertModifyOpening(rowsToProceed, false);
                },bidData.ModelessDomainName);
            }
        }
        

        /// <summary>
        /// Always takes only the selected rows and passes undo as true, which changes only how the
        /// updater is built for this run.
        /// </summary>
        public virtual void buttonUndoAndProceed_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rowsToProceed = bidData.CollectSelectedCuttingElementRows();
            
            if (!rowsToProceed.IsNullOrEmpty())
            {
                TaskExecutor.ExecuteTaskModalOrModless(() =>
                {
                    InsertModifyOpening(rowsToProceed, true);
                },bidData.ModelessDomainName);
            }
        }
        
        /// <summary>
        /// Runs the whole insert/modify pass on the given rows. Each row's pair is classified and
        /// applied in a first transaction. The pairs that still hold after commit are stamped and
        /// saved in a second transaction, auto-join follows, the transaction group is closed, and a
        /// summary message with the per-kind counts is shown.
        /// </summary>
        private void InsertModifyOpening(List<DataGridViewRow> rowsToProceed, bool undo)
        {
            if (!rowsToProceed.IsNullOrEmpty())
            {
                // The updater depends on undo and the mode, so it is rebuilt here rather than
                // injected once.
                _openingsUpdater = this._openingsUpdaterFactory.Construct(new OpeningUpdaterFactoryArgs(
                                                                              undo, bidData.COData.Mode));

                // Runs before any transaction is opened, so the family choice in the picker is
                // assigned and saved even if the family load below fails.
                if (_ucFamilySelectionSelection != null)
                {
                    _ucFamilySelectionSelection.OpeningsFamilyConfig.AssignGlobalConstants();
                    _ucFamilySelectionSelection.OpeningsFamilyConfig.SaveConfig();
                }

                // Counters feed only the summary message: inserts, updates, unjoin requests,
                // unjoins whose source opening was removed, and pairs skipped because their
                // opening is in a linked document.
                int insertCount = 0;
                int updateCount = 0;
                int unjoinedCount = 0;
                int unjoinedDeletedCount = 0;
                int linkedPairsCount = 0;
                // Every transaction of this run, including those opened by AutoJoinOpenings, sits
                // inside this group; it is committed after auto-join, or with true when the
                // families cannot be loaded.
                bidData.COData.CoCore.DocH.StartTransactionGroup(ConfigAppDomain.GetComponentDisplayName());
                // First transaction, covering every delete, insert, update and unjoin made by the
                // row loop; FailureHandlingPreprocessor is attached to handle Revit failures
                // raised while it is open.
                bidData.COData.CoCore.DocH.StartTransaction(Text, new FailureHandlingPreprocessor(bidData.COData.CoCore.DocH.UiApp));
                // When the opening families cannot be loaded, the else branch closes both the
                // transaction and the group with true, and no rows are touched and no message is
                // shown.
                if (CutDocumentManager.LoadOpeningFamilies(bidData.COData.CoCore.DocH.CurrentProjectDocument))
                {
                    ProgressUtilities.Show(CutOpeningMui.GetString("messageProcessingFormTitle"), true);
                    Progress.ShowCancelButton();
                    // The counter is sized to all rows, and rows skipped as linked do not advance
                    // it.
                    ProgressUtilities.InitCounter(rowsToProceed.Count, false);

                    // pairsToProceed collects every pair touched in the loop for the post-commit
                    // check and save. insertedPairsS holds the newly placed pairs that give
                    // insertCountAdj. toDeletePairs gives deleteCount, and reinsertedPairs
                    // collects the XML-import pairs that get approval and export handling.
                    List<ElementPair> pairsToProceed = new List<ElementPair>();
                    List<ElementPair> insertedPairsS = new List<ElementPair>();
                    List<ElementPair> insertedPairsOriginal = new List<ElementPair>();
                    List<ElementPair> toDeletePairs = new List<ElementPair>();
                    List<ElementPair> reinsertedPairs = new List<ElementPair>();
                    for (int i = 0; i < rowsToProceed.Count; i++)
                    {
                        // Cancel is tested both before and after each row, so a cancel stops the
                        // loop without starting the next row; rows already done stay in the open
                        // transaction and are committed.
                        if (ProgressUtilities.WasTerminatedByUser())
                        {
                            break;
                        }
                        ProgressUtilities.SetStatus(string.Format(CutOpeningMui.GetString("messageProcessingElements"), i + 1, rowsToProceed.Count));
                        try
                        {
                            // Rows without an ElementInfoCS whose AdditionalData is an ElementPair
                            // are passed over, but they still advance the progress counter.
                            ElementInfoCS elementInfo = BidDataUtils.GetElementInfoFromDataGridRow(rowsToProceed[i], null, false);
                            if ((elementInfo != null) && (elementInfo.AdditionalData != null) && (elementInfo.AdditionalData is ElementPair blPair))
                            {
                                // In every mode except Revision and UpdateFromXmlImport, the pair
                                // is rebuilt from the row's current cell values so that grid edits
                                // are used; a null result keeps the stored pair.
                                if ((elementInfo != null) && (elementInfo.AdditionalData != null) &&
                                    bidData.COData.Mode != WorkMode.Revision && bidData.COData.Mode != WorkMode.UpdateFromXmlImport)
                                {
                                    var reReadPair = bidData.RefillElementPairValuesByDataGridRow(
                                        rowsToProceed[i], elementInfo);
                                    if (reReadPair != null)
                                    {
                                        blPair = reReadPair;
                                    }
                                }

                                if (blPair != null)
                                {
                                    // A pair whose opening element sits in a linked document is
                                    // counted and skipped unless its OpeningStatus is Both; the
                                    // continue also skips this row's progress increment and the
                                    // second cancel check.
                                    if ((blPair.OpeningStatus != OpeningType.Both) &&
                                        (blPair.oElement != null) && bidData.COData.CoCore.DocH.IsElementLinked(blPair.oElement))
                                    {
                                        linkedPairsCount++;
                                        continue;
                                    }
                                    
                                    // Fills missing opening data from the configuration; with
                                    // CONFIG null, this step is skipped and the pair is used as it
                                    // is.
                                    bidData.CONFIG?.AssignMissingOpeningsData(blPair);

                                    // Unjoin rows are counted even when the unjoiner is null or
                                    // returns nothing, so unjoinedCount can exceed the rows that
                                    // actually changed.
                                    if (blPair.PairStateType == ElementChangeType.Unjoin)
                                    {
                                        unjoinedCount++;
                                        
                                        // The unjoiner gets a single pair and no context list. For
                                        // example, three results, one of them in Delete state, add
                                        // four entries to pairsToProceed (the three plus blPair),
                                        // one to toDeletePairs and two to insertCount.
                                        List<ElementPair> unjoinedPairs = this._openingsUnjoiner?.ProcessOpenings(new List<ElementPair>() {blPair}, null);

                                        if (!unjoinedPairs.IsNullOrEmptyIList())
                                        {
                                            // Read after the unjoiner ran; a null opening element
                                            // here is what marks the source opening as removed in
                                            // the message.
                                            if (blPair.oElement == null)
                                            {
                                                unjoinedDeletedCount++;
                                            }
                                            
                                            pairsToProceed.AddRange(unjoinedPairs);
                                            pairsToProceed.Add(blPair);
                                            
                                            foreach (ElementPair pair in unjoinedPairs)
                                            {
                                                if (pair.PairStateType == ElementChangeType.Delete)
                                                {
                                                    toDeletePairs.Add(pair);
                                                    continue;
                                                }
                                                insertCount++;
                                                insertedPairsS.Add(pair);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                       // Only Add counts as an insert; every other state counts as
                                       // an update, including Delete, NotFoundStructuralHost and
                                       // CuttingElementNotFound, which are deleted just below. An
                                       // exception in the switch is ignored and leaves both
                                       // counters unchanged.
                                       switch (blPair.PairStateType)
                                       {
                                           case ElementChangeType.Add:
                                               insertCount++;
                                               break;
                                           case ElementChangeType.Delete:
                                           case ElementChangeType.NotFoundStructuralHost:
                                               updateCount++;
                                               break;
                                           default:
                                               updateCount++;
                                               break;
                                       }
                                        }
                                        catch
                                        {
                                        }
                                       
                                        // All three missing-element states are turned into Delete
                                        // before the opening is removed, so the later save and the
                                        // message treat them as one kind; the pair stays in
                                        // pairsToProceed to be checked and saved after commit.
                                        if (blPair.PairStateType == ElementChangeType.Delete ||
                                            blPair.PairStateType == ElementChangeType.NotFoundStructuralHost ||
                                            blPair.PairStateType == ElementChangeType.CuttingElementNotFound)
                                        {
                                            blPair.PairStateType = ElementChangeType.Delete;
                                            blPair.oElement.DeleteElement();
                                            pairsToProceed.Add(blPair);
                                            toDeletePairs.Add(blPair);
                                        }
                                        else
                                        if (blPair.PairStateType == ElementChangeType.Add &&
                                            this._openingInserter != null)
                                        {
                                            // For this status the inserter is given no family and
                                            // type, so it must choose them itself.
                                            if (blPair.OpeningStatus == OpeningType.BackhostOpeningCutout)
                                            {
                                                blPair.FamilyAndType = null;
                                            }

                                            OpeningCreationResult openCreationResult = this._openingInserter?.Provide(blPair);
                                            // A null or invalid result leaves the pair out of
                                            // every list, although insertCount has already been
                                            // raised; the message then shows fewer placed openings
                                            // than requested.
                                            if ((openCreationResult != null) && openCreationResult.IsValid())
                                            {
                                                // Example: H = 0.3 and W = 0.5 give
                                                // HeightOrOuterDiameter 0.5, WidthOrInnerDiameter
                                                // 0.3 and DimOD 0.5; only the oval case writes
                                                // DimOD.
                                                if (openCreationResult.DimAndShape.Shape == OpeningShape.Oval)
                                                {
                                                    //For oval openings the larger dimension is stored as height and the smaller as width.
                                                    List<double> ovalDimensions= new List<double>{openCreationResult.DimAndShape.H, openCreationResult.DimAndShape.W};
                                                    blPair.InsertedDimentions.HeightOrOuterDiameter = ovalDimensions.Max(x => x);
                                                    blPair.InsertedDimentions.WidthOrInnerDiameter = ovalDimensions.Min(x => x);
                                                    blPair.InsertedDimentions.DimOD = ovalDimensions.Max(x => x);
                                                }
                                                else
                                                {
                                                    blPair.InsertedDimentions.HeightOrOuterDiameter = openCreationResult.DimAndShape.H; 
                                                    blPair.InsertedDimentions.WidthOrInnerDiameter = openCreationResult.DimAndShape.W;
                                                }
                                                // Depth is written to both the inserted dimensions
                                                // and the pair itself, and the partial-depth flag is
                                                // copied as returned.
                                                blPair.InsertedDimentions.Depth = openCreationResult.DimAndShape.Depth;
                                                blPair.InsertedDimentions.PartialDepthCutout = 
                                                    openCreationResult.DimAndShape.PartialDepthCutout;
                                                blPair.Depth = openCreationResult.DimAndShape.Depth;
                                                // oElement must point to the new instance before
                                                // AssignOpeningInfoAfterInsertion, which reads
                                                // opening data through the document holder.
                                                blPair.oElement = openCreationResult.Instance;
                                                blPair.AssignOpeningInfoAfterInsertion(bidData.COData.CoCore.DocH);
                                                
                                                // New pairs go into insertedPairsS and
                                                // pairsToProceed but not toDeletePairs, so they
                                                // count toward insertCountAdj and not toward
                                                // deleteCount.
                                                insertedPairsS.Add(blPair);
                                                pairsToProceed.Add(blPair);
                                            }
                                        }
                                        else
                                        {
                                            //Update existing pair/opening.
                                            IOpeningUpdateResult updateResult = this._openingsUpdater.Provide(blPair);
                                            // A null update result leaves the pair out of every
                                            // list, while updateCount has already been raised for
                                            // it.
                                            if (updateResult != null)
                                            {
                                                // Reads the state after the updater has been given
                                                // blPair; a pair that ends up in one of the three
                                                // missing-element states is deleted the same way as
                                                // the branch above.
                                                if (blPair.PairStateType == ElementChangeType.Delete ||
                                                    blPair.PairStateType == ElementChangeType.NotFoundStructuralHost ||
                                                    blPair.PairStateType == ElementChangeType.CuttingElementNotFound)
                                                {
                                                    blPair.PairStateType = ElementChangeType.Delete;
                                                    blPair.oElement.DeleteElement();
                                                    pairsToProceed.Add(blPair);
                                                    toDeletePairs.Add(blPair);
                                                }
                                                else
                                                {
                                                    // The updater may hand back a different pair object,
                                                    // and from here on that object is the one stored and
                                                    // saved.
                                                    blPair = updateResult.Pair;
                                                    //Reinserted openings from an XML import are collected and disassociated.
                                                    if (blPair.OpeningStatus == OpeningType.BackhostOpeningCutout || 
                                                        blPair.PairStateTypeInSession == ElementChangeType.Reinserted)
                                                    {
                                                        // Outside UpdateFromXmlImport mode, such pairs keep
                                                        // their status and are only added to the two lists
                                                        // below.
                                                        if (bidData.COData.Mode == WorkMode.UpdateFromXmlImport)
                                                        {
                                                            blPair.OpeningStatus = OpeningType.Undefined;
                                                            reinsertedPairs.Add(blPair);
                                                        }
                                                    }

                                                    pairsToProceed.Add(blPair);
                                                    // Kept updated pairs also go into toDeletePairs, so
                                                    // deleteCount in the message counts them together
                                                    // with the deleted ones.
                                                    toDeletePairs.Add(blPair);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Reached after the row's work or after an exception in it, which ends
                        // only that row; counters raised before the exception stay raised.
                        ProgressUtilities.IncrementProgressCounter(false);
                        if (ProgressUtilities.WasTerminatedByUser())
                        {
                            break;
                        }
                    }
                    ProgressUtilities.SetPercentage("");
                    // The view is regenerated before commit so the new and changed openings are in
                    // place when the commit and the following validity check run.
                    bidData.COData.CoCore.DocH.RegenerateWithRefreshActiveView();
                    bidData.COData.CoCore.DocH.CommitTransaction(false, false);
                    // Only the pairs returned here are stamped, shown and saved below; pairs left
                    // out after commit are not written back.
                    List<ElementPair> checkedPairs = ElementPairUtils.CheckPairsForInvalidAfterTransactionCommit(pairsToProceed, true);
                    List<ElementPair> checkedInsertedPairs =
                        ElementPairUtils.CheckPairsForInvalidAfterTransactionCommit(insertedPairsS, true);
                    // insertCountAdj is the number of inserted pairs that survive the check; for
                    // example, 5 Add rows with 4 surviving give a message built from 4 and 5.
                    int insertCountAdj = 0;
                    if (!insertedPairsS.IsNullOrEmptyIList())
                    {
                        insertCountAdj = checkedInsertedPairs.Count;
                    }

                    // The result of this check is not used; deleteCount is the size of
                    // toDeletePairs as filled in the loop.
                    ElementPairUtils.CheckPairsForInvalidAfterTransactionCommit(toDeletePairs, false);
                    int deleteCount = 0;
                    if (!toDeletePairs.IsNullOrEmptyIList())
                    {
                        deleteCount = toDeletePairs.Count;
                    }
                    // The second transaction opens only when at least one pair survived. With none
                    // left, no stamps, reinsert handling, table update or save happen, but
                    // auto-join still runs.
                    if (!checkedPairs.IsNullOrEmpty())
                    {
                        bidData.COData.CoCore.DocH.StartTransaction(Text, new FailureHandlingPreprocessor(bidData.COData.CoCore.DocH.UiApp));
                        foreach (var checkedPair in checkedPairs)
                        {
                            try
                            {
                                // A pair with a null or invalid element skips the stamps but is
                                // still saved and updated below.
                                if ((checkedPair != null) &&
                                    (checkedPair.oElement != null) &&
                                    (checkedPair.oElement.Id != ElementId.InvalidElementId))
                                {
                                    string elevation = string.Empty;
                                    // The elevation string returned through out is not used here;
                                    // the call is made for what it assigns on the pair.
                                    checkedPair.CalculateElevation(
                                        bidData.COData.CoCore.DocH.UiApp,
                                        out elevation, false);
                                    checkedPair.AssignDateCreated(bidData.COData.CoCore.DocH.UiApp);
                                    checkedPair.AssignUserName(bidData.COData.CoCore.DocH.UiApp);
                                    checkedPair.AssignShapeValue(bidData.COData.CoCore.DocH.UiApp);
                                }
                            }
                            catch
                            {
                            }
                        }

                        // reinsertedPairs is filled only in UpdateFromXmlImport mode, where each
                        // pair's status has already been set to Undefined.
                        if (!reinsertedPairs.IsNullOrEmptyIList())
                        {
                            foreach (ElementPair pair in reinsertedPairs)
                            {
                                // ClearApprovalParameters set to true resets the approval
                                // parameters; false, or CONFIG being null, makes the pair assign
                                // them instead.
                                if (bidData.CONFIG?.MainSettings.ClearApprovalParameters == true)
                                {
                                    pair.ResetApprovalParameters();
                                }
                                else
                                {
                                    pair.AssignApprovalParameters();
                                }
                                
                                // A pair that was Reinserted in this session only has that session
                                // state cleared back to None.
                                if (pair.PairStateTypeInSession ==
                                    ElementChangeType.Reinserted)
                                {
                                    pair.PairStateTypeInSession = ElementChangeType.None;
                                }
                                else
                                {
                                    // The remaining pairs came from the BackhostOpeningCutout
                                    // test. Their status, Undefined by now, is switched to
                                    // BackhostOpeningCutout only while export parameters are
                                    // written, and then restored.
                                    OpeningType bkpOpenigType = pair.OpeningStatus;
                                    pair.OpeningStatus = OpeningType.BackhostOpeningCutout;
                                    pair.AssignExportParameters(bidData.COData.CoCore.DocH);
                                    pair.OpeningStatus = bkpOpenigType;
                                }
                            }
                        }

                        // Order matters: the grid is refreshed, the pairs are merged into the
                        // stored ones while the transaction is open, and COData's inserted list is
                        // updated before AutoJoinOpenings reads it.
                        bidData.UpdateDataTableAfterInsert(checkedPairs);
                        SaveElementPairsWithUpdateExisting(bidData.COData.CoCore.DocH.CurrentProjectDocument, checkedPairs);
                        bidData.COData.UpdateInsertedElementPairs(checkedPairs);
                        bidData.COData.CoCore.DocH.CommitTransaction(false, false);
                    }
                    ProgressUtilities.HideCancel();
                    // Auto-join runs before the group is committed, so its transactions belong to
                    // the same group; it works on COData.InsertedPairs as updated above.
                    int AutoJoinedOpenings = AutoJoinOpenings();
                    bidData.COData.CoCore.DocH.CommitTransactionGroup(false);
                    // In InsertNewEditOpenings mode, processed pairs are removed from the read set
                    // and from the table, so they are not offered again.
                    if (bidData.COData.Mode == WorkMode.InsertNewEditOpenings)
                    {
                        bidData.COData.FilterReadPairsByAlreadyInsertedForXMLRead();
                        bidData.DeleletePairsFromDataTableAfterInsert(checkedPairs);
                    }

                    ProgressUtilities.Hide();
                    string updateMessage = "";
                    // Each message line is added only when its count is not zero, and lines are
                    // separated by a newline. For example, no updates, 3 inserts and 2 linked
                    // pairs give two lines.
                    if (updateCount != 0)
                    {
                        // The update line is formatted with deleteCount first and updateCount
                        // second.
                        updateMessage += string.Format(CutOpeningMui.GetString("messageUpdatedOpenings"), deleteCount,
                                                       updateCount);
                    }

                    if (insertCount != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(updateMessage))
                        {
                            updateMessage += "\n";
                        }

                        updateMessage += string.Format(CutOpeningMui.GetString("messageInsertOpenings"), insertCountAdj,
                                                       insertCount);
                    }

                    if (unjoinedCount != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(updateMessage))
                        {
                            updateMessage += "\n";
                        }

                        // The unjoin line gives the unjoins whose source opening was removed,
                        // followed by all unjoin requests.
                        updateMessage += string.Format(CutOpeningMui.GetString("messageUnjoinedOpenings"),
                                                       unjoinedDeletedCount, unjoinedCount);
                    }

                    if (AutoJoinedOpenings != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(updateMessage))
                        {
                            updateMessage += "\n";
                        }

                        updateMessage += string.Format(CutOpeningMui.GetString("messageJoinedOpenings"),
                                                       AutoJoinedOpenings);
                    }

                    if (linkedPairsCount != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(updateMessage))
                        {
                            updateMessage += "\n";
                        }

                        updateMessage += string.Format(CutOpeningMui.GetString("messageLinkedPairsFound"),
                                                       linkedPairsCount);
                    }
                                                   
                    // The fallback text is shown only when every count was zero; both branches
                    // show the message the same way.
                    if (string.IsNullOrWhiteSpace(updateMessage))
                    {
                        updateMessage = CutOpeningMui.GetString("messageNoOpeningWereUpdated");
                        MessageBoxUtilities.ShowMessage(updateMessage, MessageBoxIcon.Information, true, false);
                    }
                    else
                    {
                        MessageBoxUtilities.ShowMessage(updateMessage, MessageBoxIcon.Information, true, false);
                    }

                    // The prompt appears only when BidDataHolder exists and its table is null or
                    // has no rows. Any answer other than OK closes the form, while OK leaves it
                    // open to pick a new file.
                    if (((bidData.BidDataHolder != null) &&
                         ((bidData.BidDataHolder.DT != null) && (bidData.BidDataHolder.DT.Rows.Count == 0) ||
                          (bidData.BidDataHolder.DT == null))) && (MessageBox.Show(CutOpeningMui.GetString("messageNoNewOpeningsPleaseSelectNewFile"),
                                                                                   CurrentPackage.Component.DisplayName
                                                                                 , MessageBoxButtons.OKCancel
                                                                                 , MessageBoxIcon.Information) !=
                                                              DialogResult.OK))
                    {
                        Close();
                    }
                }
                else
                {
                    //No families loaded.
                    bidData.COData.CoCore.DocH.CommitTransaction(true);
                    // Without loaded families, both the transaction and the group are closed with
                    // true, and no message is shown.
                    bidData.COData.CoCore.DocH.CommitTransactionGroup(true);
                }
            }
        }

        /// <summary>
        /// Returns the number of auto-joined pairs that survive the post-commit check in this pass.
        /// When another loop is needed it calls itself, and that call's count is not added to the
        /// result.
        /// </summary>
        private int AutoJoinOpenings()
        {
            int joinedOpenings = 0;
            try
            {
                // Without CONFIG, no joinery data is collected and the result is 0.
                if (CollectJoineryData())
                {
                    // Only inserted pairs whose joinery settings ask for AutoJoin are sent to the
                    // chain; a null COData or inserted list gives null and ends the pass.
                    List<ElementPair> autoJoinPairs =
                        bidData?.COData?.InsertedPairs?.FindAll(x => x.JoinerySettings != null && x.JoinerySettings.AutoJoin);

                    if (!autoJoinPairs.IsNullOrEmptyIList())
                    {
                        bidData.COData.CoCore.DocH.StartTransaction(Text, new FailureHandlingPreprocessor(bidData.COData.CoCore.DocH.UiApp));
                        ProgressUtilities.SetStatus(CutOpeningMui.GetString("messageAutoJoiningOpenings"));
                        // The chain gets the auto-join candidates plus every inserted pair as
                        // context, so it can join with pairs that are not candidates themselves.
                        List<ElementPair> autoJoinedPairs =
                            this._autoOpeningJoiner?.ProcessOpenings(autoJoinPairs, bidData?.COData?.InsertedPairs);

                        if (!autoJoinedPairs.IsNullOrEmpty())
                        {
                            // The join is committed before the check, and the stamps and save that
                            // follow need their own transaction.
                            bidData.COData.CoCore.DocH.CommitTransaction(false);
                            List<ElementPair> insertedPairsCheck =
                                ElementPairUtils.CheckPairsForInvalidAfterTransactionCommit(autoJoinedPairs, false);
                            if (!insertedPairsCheck.IsNullOrEmpty())
                            {
                                bidData.COData.CoCore.DocH.StartTransaction(Text, new FailureHandlingPreprocessor(bidData.COData.CoCore.DocH.UiApp));
                                // Each surviving pair gets its elevation recalculated; then the
                                // table is refreshed, the pairs are merged into storage and COData
                                // is updated, all inside the same transaction.
                                insertedPairsCheck.ForEach(x =>
                                    x.CalculateElevation(bidData.COData.CoCore.DocH.UiApp, false));
                                    bidData.UpdateDataTableAfterInsert(insertedPairsCheck);
                                SaveElementPairsWithUpdateExisting(
                                    bidData.COData.CoCore.DocH.CurrentProjectDocument, insertedPairsCheck);
                                bidData.COData.UpdateInsertedElementPairs(insertedPairsCheck);
                                joinedOpenings = insertedPairsCheck.Count;
                                bidData.COData.CoCore.DocH.CommitTransaction(false);
                                
                                // The recursive pass opens its own transactions and collects
                                // joinery data again from the updated inserted list.
                                if (JoineryUtilsByConfig.CheckIfAdditionalJoinLoopIsNeeded(bidData.COData.InsertedPairs))
                                {
                                    AutoJoinOpenings();
                                }
                            }
                        }
                        else
                        {
                            // No joined pairs: the transaction is closed with the true flag, as on
                            // the other paths here that keep nothing.
                            bidData.COData.CoCore.DocH.CommitTransaction(true);
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the pass closes a transaction with true, and the method returns
                // the count reached so far.
                bidData.COData.CoCore.DocH.CommitTransaction(true);
            }

            return joinedOpenings;
        }

        /// <summary>
        /// Gives the inserted pairs their joinery settings by the configuration; false without one.
        /// </summary>
        protected virtual bool CollectJoineryData()
        {
            if (bidData.CONFIG == null)
            {
                return false;
            }
            // A null COData or inserted list is passed over by the null-conditional calls, and
            // true is still returned.
            bidData?.COData?.InsertedPairs?.ForEach(x => bidData.CONFIG.CollectJoineryDataForElementPair(x));
            return true;
        }

        /// <summary>
        /// Stores the pairs merged into the stored ones.
        /// </summary>
        protected virtual void SaveElementPairsWithUpdateExisting(Document doc, List<ElementPair> pairs)
        {
            // Protected virtual, so a derived form can replace how pairs are stored; it is used
            // after insert/modify and after auto-join.
            ElementPairCollection.SaveElementPairsWithUpdateExisting(doc, pairs);
        }

        /// <summary>
        /// Stores the pairs in place of the stored ones.
        /// </summary>
        protected virtual void SavePairs(Document doc, List<ElementPair> pairs)
        {
            // Used after join and unjoin, where the whole COData.InsertedPairs list is passed in.
            ElementPairCollection.SavePairs(doc, pairs);
        }

        /// <summary>
        /// The selected rows are widened to every cutting-element row of the same pair guids, so
        /// selecting part of a pair acts on the whole pair. Only pairs whose opening element is in
        /// the OST_DuctAccessory category go on to the join task.
        /// </summary>
        public void JoinOpenings_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception anywhere in the handler only hides the progress window.
                List<DataGridViewRow> rowsToProceed = bidData.dataGridView.GetSelectedRows();
                if (!rowsToProceed.IsNullOrEmpty())
                {
                    List<string> distinctPairGuids = rowsToProceed.GetDistinctPairGuids();
                    rowsToProceed = bidData.CollectCuttingElementRowsByPairGuids(distinctPairGuids);

                    if (!rowsToProceed.IsNullOrEmpty())
                    {
                        List<ElementInfoCS> infos = BidDataUtils.GetGridViewRowsElementInfos(rowsToProceed);
                        if (!rowsToProceed.IsNullOrEmpty())
                        {
                            var pairs = infos.Where(x => x.AdditionalData != null && x.AdditionalData is ElementPair
                                                        && (x.AdditionalData as ElementPair).oElement != null && 
                                                        (x.AdditionalData as ElementPair).oElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_DuctAccessory)
                                .Select(x => x.AdditionalData).Cast<ElementPair>().ToList();

                            if (!pairs.IsNullOrEmpty())
                            {
                                TaskExecutor.ExecuteTaskModalOrModless(() =>
                                {
                                    JoinOpenings_Task(pairs);
                                },bidData.ModelessDomainName);
                            }
                        }
                    }
                }
            }
            catch
            {
                ProgressUtilities.Hide();
            }
        }

        /// <summary>
        /// Joins in one transaction, commits, then checks the result. Pairs whose opening element
        /// is null after the join leave the grid, and the new pairs are added to COData and the
        /// grid. The full inserted list is then saved.
        /// </summary>
        private void JoinOpenings_Task(List<ElementPair> pairs)
        {
            if (!pairs.IsNullOrEmpty())
            {
                ProgressUtilities.Show(CutOpeningMui.GetString("messageProcessingFormTitle"), true);
                bidData.COData.CoCore.DocH.StartTransaction(Text, new FailureHandlingPreprocessor(bidData.COData.CoCore.DocH.UiApp));
                // The chain receives the chosen pairs and all inserted pairs as context, and its
                // return value is the new joined pairs.
                List<ElementPair> insertedPairsCheck = _openingsJoiner.ProcessOpenings(pairs, bidData.COData.InsertedPairs);
                bidData.COData.CoCore.DocH.RegenerateWithRefreshActiveView();
                bidData.COData.CoCore.DocH.CommitTransaction(false);
                try
                {
                    List<ElementPair> checkedPairs = ElementPairUtils.CheckPairsForInvalidAfterTransactionCommit(insertedPairsCheck, false);
                    if (!checkedPairs.IsNullOrEmpty())
                    {
                        // A source pair whose opening element is gone after the join has its rows
                        // removed from the grid.
                        List<ElementPair> toDelete =
                            pairs.FindAll(x => x.oElement == null);
                        if (!toDelete.IsNullOrEmptyIList())
                        {
                            bidData.DeleletePairsFromDataTableAfterInsert(toDelete);
                        }

                        bidData.COData.InsertedPairs.AddRange(checkedPairs);
                        bidData.AddNewElementPairsRowsForDataTable(checkedPairs);
                        // This save transaction has no failure preprocessor, unlike the join
                        // transaction above.
                        bidData.COData.CoCore.DocH.StartTransaction(Text);
                        // SavePairs replaces the stored pairs with COData.InsertedPairs, which now
                        // includes the newly joined pairs.
                        SavePairs(
                            bidData.COData.CoCore.DocH.CurrentProjectDocument, bidData.COData.InsertedPairs);
                        bidData.COData.CoCore.DocH.CommitTransaction(false);
                    }
                }
                catch
                {
                }

                ProgressUtilities.Hide();
            }
        }

        /// <summary>
        /// Pairs qualify only when they have sub-pairs, that is when they are joined openings. The
        /// finally block hides the progress window on every path, including after TaskExecutor
        /// returns.
        /// </summary>
        public void UnjointOpenings_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataGridViewRow> allRows = bidData.dataGridView.GetSelectedRows();
                if (!allRows.IsNullOrEmpty())
                {
                    List<string> distinctPairGuids = allRows.GetDistinctPairGuids();
                    var rowsToProceed = bidData.CollectCuttingElementRowsByPairGuids(distinctPairGuids);
                    if (!rowsToProceed.IsNullOrEmpty())
                    {
                        List<ElementInfoCS> infos = BidDataUtils.GetGridViewRowsElementInfos(rowsToProceed);
                        if (!rowsToProceed.IsNullOrEmpty())
                        {
                            // The null-conditional makes a non-ElementPair or a null sub-pair list
                            // compare as not true, so those rows are dropped.
                            var pairs = infos.Where(x => x.AdditionalData != null &&
                                !(x.AdditionalData as ElementPair)?.SubElementPairs.IsNullOrEmpty() == true)
                                .Select(x => x.AdditionalData).Cast<ElementPair>().ToList();

                            if (!pairs.IsNullOrEmpty())
                            {
                                TaskExecutor.ExecuteTaskModalOrModless(() =>
                                {
                                    UnjoinOpenings_Task(pairs);
                                },bidData.ModelessDomainName);
                            }
                        }
                    }
                }
            }
            finally
            {
                ProgressUtilities.Hide();
            }
        }

        /// <summary>
        /// Unjoins in one transaction; a null or empty result closes the transaction with true and
        /// returns. Otherwise the work is committed, the surviving results get their elevation in a
        /// separate transaction, and removed source pairs leave the grid. The new pairs are then
        /// added and the full inserted list is saved.
        /// </summary>
        private void UnjoinOpenings_Task(List<ElementPair> pairs)
        {
            if (!pairs.IsNullOrEmpty())
            {
                ProgressUtilities.Show(CutOpeningMui.GetString("messageProcessingFormTitle"), true);
                bidData.COData.CoCore.DocH.StartTransaction(Text, new FailureHandlingPreprocessor(bidData.COData.CoCore.DocH.UiApp));
                // The unjoiner gets all inserted pairs as context, unlike the per-row call in
                // InsertModifyOpening, which passes null.
                List<ElementPair> pairsToProceed = this._openingsUnjoiner?.ProcessOpenings(pairs, bidData.COData.InsertedPairs);
                if (pairsToProceed.IsNullOrEmptyIList())
                {
                    bidData.COData.CoCore.DocH.CommitTransaction(true);
                    ProgressUtilities.Hide();
                    return;
                }

                bidData.COData.CoCore.DocH.RegenerateWithRefreshActiveView();
                bidData.COData.CoCore.DocH.CommitTransaction(false);
                try
                {
                    // Only pairs that hold after the commit get elevation, grid rows and storage.
                    List<ElementPair> checkedPairs = ElementPairUtils.CheckPairsForInvalidAfterTransactionCommit(pairsToProceed, false);
                    if (!checkedPairs.IsNullOrEmpty())
                    {
                        bidData.COData.CoCore.DocH.StartTransaction(Text);
                        checkedPairs.ForEach(x =>
                            x.CalculateElevation(bidData.COData.CoCore.DocH.UiApp, false));
                        bidData.COData.CoCore.DocH.CommitTransaction(false);

                        List<ElementPair> toDelete =
                            pairs.FindAll(x => x.oElement == null);
                        if (!toDelete.IsNullOrEmptyIList())
                        {
                            bidData.DeleletePairsFromDataTableAfterInsert(toDelete);
                        }

                        bidData.COData.InsertedPairs.AddRange(checkedPairs);
                        bidData.AddNewElementPairsRowsForDataTable(checkedPairs);
                        bidData.COData.CoCore.DocH.StartTransaction(Text);
                        SavePairs(
                            bidData.COData.CoCore.DocH.CurrentProjectDocument, bidData.COData.InsertedPairs);
                        bidData.COData.CoCore.DocH.CommitTransaction(false);
                    }
                }
                catch
                {
                }

                ProgressUtilities.Hide();
            }
        }

        #endregion
        
        /// <summary>
        /// Sets Cancel before closing so a caller waiting on ShowDialog sees the cancel result.
        /// </summary>
        public void bidData_CancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormInsertModifyOpenings_Load(object sender, EventArgs e)
        {
            // Restores the saved position and size, or uses the default position on the first
            // show.
            SetPosition();
        }

        private void FormInsertModifyOpenings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the position, size and splitter distance so the next instance can reopen
            // there.
            SavePosition();
        }

        /// <summary>
        /// Fills the panel named tableLayoutPanelMainControl inside bidData with a color legend
        /// and, when initializeBrowse is set, a file picker and a family picker. If the panel is
        /// not found, nothing is added, and any exception is swallowed.
        /// </summary>
        public void InitializeXMLFileBrowseControl(SelectedOpeningFamilyNames openingsFamilyConfig, bool initializeBrowse, string initialPath = "")
        {
            try
            {
                if (bidData.GetControlByName("tableLayoutPanelMainControl") is TableLayoutPanel controlPanel)
                {
                    var colorLegend = new ColorsLegendBase
                    {
                        Dock = DockStyle.Fill,
                    };
                    
                    colorLegend.InitializeDefaultColors();
                    // The legend shows its default colors plus the opening-specific legend values.
                    colorLegend.InitializeAdditionalColors(GlobalParametersOpenings.LegendColorValues());
                    if (initializeBrowse)
                    {
                        // Builds a two-column, two-row layout: the file picker goes top left, the
                        // family picker bottom left, and the legend spans both rows on the right.
                        var browseAndLegendPanel = new TableLayoutPanel
                        {
                            Name = "tableLayoutBrowseAndLegend", ColumnCount = 2,
                            AutoSize = true,
                            Dock = DockStyle.Fill
                        };
                        browseAndLegendPanel.ColumnStyles.Add(new ColumnStyle());
                        browseAndLegendPanel.ColumnStyles.Add(
                            new ColumnStyle(SizeType.Percent, 100F)); // Set a percentage for second column
                        browseAndLegendPanel.RowCount = 2;
                        browseAndLegendPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                        browseAndLegendPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

                        _ucFileSelection = new UCSelectedFile();
                        // Choosing a file immediately loads it into the grid through
                        // buttonSelectNewFile_Click.
                        _ucFileSelection.AfterSelect += buttonSelectNewFile_Click;
                        _ucFileSelection.Filter = "XML files (*.xml)|*.xml";
                        // An empty initialPath is passed through unchanged.
                        _ucFileSelection.SetInitialPath(initialPath);
                                                                      
                        _ucFileSelection.buttonSelectNewFile.Text = CutOpeningMui.GetString("buttonBrowse");

                        // The picker reads and writes the given family configuration, which
                        // InsertModifyOpening saves later through this field.
                        _ucFamilySelectionSelection =
                            new UCSelectedFamily(
                                openingsFamilyConfig);
                        _ucFamilySelectionSelection.FillComboboxesWithFamilies();

                        browseAndLegendPanel.Controls.Add(_ucFileSelection, 0
                                                 , 0);
                        browseAndLegendPanel.Controls.Add(_ucFamilySelectionSelection, 0
                                                 , 1);
                        browseAndLegendPanel.Controls.Add(colorLegend, 1, 0);
                        browseAndLegendPanel.SetRowSpan(colorLegend, 2);
                        controlPanel.Controls.Add(browseAndLegendPanel, 0, 0);
                    }
                    else
                    {
                        controlPanel.Controls.Add(colorLegend, 0, 0);
                    }


                    // The width is adjusted only on a first show with browsing enabled and at
                    // least one legend item. It sums each item's width plus 6 for at most the
                    // first three items, and grows the form by the amount this exceeds the legend
                    // panel width. For example, a panel width of 250 and items of 90, 100 and 80
                    // give 96 + 106 + 86 = 288, so the form grows by 38.
                    if (initializeBrowse && _locationX == 0 && colorLegend.flowLayoutPanelColorValues.Controls.Count > 0)
                    {
                        var controlPanelWidth =
                            colorLegend.flowLayoutPanelColorValues.Width;
                        int legendActualWidth = 0;
                        for (var i = 0; i < colorLegend.flowLayoutPanelColorValues.Controls.Count; i++)
                        {
                            var legendItem = colorLegend.flowLayoutPanelColorValues.Controls[i];
                            legendActualWidth += legendItem.Width + 6;
                            if (initializeBrowse && i == (3 - 1))
                            {
                                break;
                            }
                        }

                        if (legendActualWidth > controlPanelWidth)
                        {
                            this.Width = (this.Width - controlPanelWidth) + legendActualWidth;
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public void buttonSelectNewFile_Click(object sender, EventArgs e)
        {
            // The XML file is analyzed into COData and the grid; with no read pairs, the user is
            // asked for another file, and any answer but OK closes the form.
            bidData.AnalyzeXMLData(_ucFileSelection.SelectedPath, false);
            if (bidData.COData.ReadPairs.IsNullOrEmptyIList())
            {
                if (MessageBox.Show(CutOpeningMui.GetString("messageNoNewOpeningsPleaseSelectNewFile")
                                  , CurrentPackage.Component.DisplayName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Information) !=
                    DialogResult.OK)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Export needs at least one inserted pair in the None state. Otherwise a message explains
        /// why, adding a line when any pair still waits for insertion and another when an existing
        /// opening needs an update.
        /// </summary>
        public virtual void buttonExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (!bidData.COData.InsertedPairs.IsNullOrEmptyIList()
                  && bidData.COData.InsertedPairs.Any(x => x.PairStateType == ElementChangeType.None))
                {
                    ExportExistingPairs();
                }
                else
                {
                    string message = CutOpeningMui.GetString("messageNoValidOpeningsFound");
                    if (bidData.COData.InsertedPairs?.Any(x => x.PairStateType == ElementChangeType.Add) == true)
                    {
                        message += "\n" + CutOpeningMui.GetString("messagePleaseInsertNewOpening");
                    }

                    if (bidData.COData.InsertedPairs?.Any(x => x.UpdateRequiredForOpening) == true)
                    {
                        message += "\n" + CutOpeningMui.GetString("messagePleaseFixExistingOpening");
                    }

                    MessageBox.Show(message, CurrentPackage.Component.DisplayName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the unchanged pairs shown in the grid to an XML file the user picks. Each pair is
        /// temporarily marked as Add with status BackhostOpeningCutout, and after serializing, its
        /// original state and status are restored from initialPairValues.
        /// </summary>
        private void ExportExistingPairs()
        {
            try
            {
                SaveFileDialog svd = new SaveFileDialog();
                svd.DefaultExt = "xml";
                svd.Filter = "XML files (*.xml)|*.xml";
                if (svd.ShowDialog() == DialogResult.OK)
                {
                    ProgressUtilities.Show(Text, true);
                    ProgressUtilities.SetStatus(CutOpeningMui.GetString("messageProcessingFormTitle"));
                    // The guids come from the grid, so only pairs currently listed there can be
                    // exported.
                    List<string> distinctPairGuids = bidData.DGV.GetDistinctPairGuids();
                    List<ElementPair> pairsToSave = new List<ElementPair>();
                    Dictionary<string, Tuple<ElementChangeType, OpeningType>> initialPairValues = new Dictionary<string, Tuple<ElementChangeType, OpeningType>>();
                    if (!distinctPairGuids.IsNullOrEmpty())
                    {
                        ProgressUtilities.InitCounter(distinctPairGuids.Count);
                        foreach (string pairGuid in distinctPairGuids)
                        {
                            // All table rows of the pair are found by guid, and the row of type
                            // CuttingElement or CombinedCuttingElement is the one whose pair is
                            // exported.
                            List<DataRow> rows = bidData.BidDataHolder.DT.FindRowsByColumnsAndValue(
                                GlobalParametersOpenings.ColumnNamePairGuid, pairGuid);

                            if (!rows.IsNullOrEmpty())
                            {
                                //KTMEP-1469
                                var interferenceElementRow = rows.GetInterferenceElementRow(new List<Type>
                                    {typeof(CuttingElement), typeof(CombinedCuttingElement)});
                                if (interferenceElementRow != null)
                                {
                                    var infoCs =
                                        BidDataUtils.GetElementInfoFromDataGridRow(interferenceElementRow, null,
                                            false);
                                    if (infoCs != null && infoCs.AdditionalData != null &&
                                        (infoCs.AdditionalData as ElementPair).PairStateType == ElementChangeType.None
                                    )
                                    {
                                        //KTMEP-1878
                                        var blPair = bidData.RefillElementPairValuesByDataGridRow(
                                            interferenceElementRow, infoCs);
                                        if (blPair != null)
                                        {
                                            // The original state and status are kept by guid so
                                            // they can be put back after serializing.
                                            initialPairValues.Add(blPair.PairGuid, new Tuple<ElementChangeType, OpeningType>(blPair.PairStateType, blPair.OpeningStatus));
                                            
                                            blPair.PairStateType = ElementChangeType.Add;
                                            blPair.OpeningStatus = OpeningType.BackhostOpeningCutout;
                                            //Needed for export of openings in linked hosts, otherwise these values are not written yet.
                                            if (blPair.HostElement != null && blPair.HostElement.DocInfo != null &&
                                                blPair.HostElement.DocInfo.LinkDocInst != null)
                                            {
                                                // For a host in a linked document, the opening's
                                                // location is moved into main-document coordinates
                                                // and stored as InsertedPoint.
                                                var xyz = LocationUtils.GetLocationPointPoint(blPair.oElement);
                                                xyz = blPair.HostElement.DocInfo.OfPointInMainDocument(xyz);
                                                blPair.InsertedPoint = new XYZPoint(xyz);
                                                // A joined pair without a host-space location line
                                                // gets one, made by transforming its cutting
                                                // element's line and storing the curve's two end
                                                // points.
                                                if (blPair.IsJoined && blPair.CuttingElement != null &&
                                                    blPair.CuttingElement.LocationLineInHost == null &&
                                                    blPair.CuttingElement.LocationLine != null)
                                                {
                                                    var curve = bidData.COData.CoCore.BimParser.TransformPairLcFunc(blPair
                                                                    , blPair.CuttingElement.LocationLine
                                                                        .GetGeometryLine());
                                                    blPair.CuttingElement.LocationLineInHost =
                                                        new LinePoints(curve.GetEndPoint(0), curve.GetEndPoint(1));
                                                }
                                            }

                                            pairsToSave.Add(blPair);
                                        }
                                    }
                                }
                            }

                            ProgressUtilities.IncrementProgressCounter(false);
                        }
                    }

                    ProgressUtilities.Hide();
                    if (!pairsToSave.IsNullOrEmpty())
                    {
                        try
                        {
                            // Values are restored only after a successful serialization; a failure
                            // goes to the error message below.
                            ApplicationData.SerializeXmlWithPath(new ElementPairCollection(pairsToSave), svd.FileName);
                            try
                            {
                                foreach (var pair in pairsToSave)
                                {
                                    if (initialPairValues.ContainsKey(pair.PairGuid))
                                    {
                                        pair.PairStateType = initialPairValues[pair.PairGuid].Item1;
                                        pair.OpeningStatus = initialPairValues[pair.PairGuid].Item2;
                                    }
                                }

                                
                            }
                            catch
                            {
                            }

                            MaximizeBox = true;
                            MessageBox.Show(string.Format(CutOpeningMui.GetString("messageSaveSuccessful"), svd.FileName),
                                            ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                        catch (Exception x)
                        {
                            Progress.Hide();
                            System.Windows.Forms.MessageBox.Show(x.Message, ConfigAppDomain.GetComponentName(),
                                                                 MessageBoxButtons.OK,
                                                                 MessageBoxIcon.Error);
                        }
                    }

                    // Focus returns to the form after the save dialog and message boxes.
                    Focus();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The values go into static fields, so any later instance of the form in the same process
        /// reuses them; a splitter read failure leaves the previous distance.
        /// </summary>
        private void SavePosition()
        {
            _locationX = this.Location.X;
            _locationY = this.Location.Y;
            height = this.Height;
            width = this.Width;
            try
            {
                _splitterDistance = bidData.splitContainerTreeAndDataGridView.SplitterDistance;
            }
            catch
            {
            }
        }

        /// <summary>
        /// A saved X of 0 counts as no saved position, so a form last closed at X = 0 reopens at
        /// the default spot of (100, 100).
        /// </summary>
        private void SetPosition()
        {
            if (_locationX != 0)
            {
                this.Location = new Point(_locationX, _locationY);
                this.Size = new Size(width, height);
                try
                {
                    bidData.splitContainerTreeAndDataGridView.SplitterDistance = _splitterDistance;
                }
                catch
                {
                }
            }
            else
            {
                this.Location = new Point(100, 100);
            }
        }

        /// <summary>
        /// Implements IF1Help by opening the component's help.
        /// </summary>
        public void OpenHelp(object sender, HelpEventArgs hlpevent)
        {
            ConfigAppDomain.ShowHelp();
        }
        
        /// <summary>
        /// Disabling the commands, clearing the element selection in the project and coloring the
        /// cells each run after the window is shown. The first two are guarded separately so a
        /// failure in one still lets the rest run.
        /// </summary>
        protected virtual void FormInsertModifyOpenings_Shown(object sender, EventArgs e)
        {
            try
            {
                if (bidData.CommandsController != null)
                {
                    bidData.CommandsController.EnableAllCommands(false);
                }
            }
            catch
            {
                
            }

            try
            {
                if (this.bidData._elementViewControl != null)
                {
                    this.bidData._elementViewControl.SelectElementsInProject(false);
                }
            }
            catch
            {
            }

            bidData.ColorCells();
        }

        /// <summary>
        /// Only components is disposed here before the base form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates bidData with its data properties set to null, so the caller must fill COData,
        /// CONFIG and the document holder after construction. StartPosition Manual makes the
        /// Location set here and in SetPosition take effect, and Load, Shown and FormClosing are
        /// wired to the position and startup handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInsertModifyOpenings));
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
            // FormInsertModifyOpenings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(931, 352);
            this.Controls.Add(this.bidData);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Location = new Point(100, 100);
            this.MinimumSize = new Size(603, 184);
            this.Name = "FormInsertModifyOpenings";
            this.Padding = new Padding(6);
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Insert/Modify Openings";
            this.FormClosing += new FormClosingEventHandler(this.FormInsertModifyOpenings_FormClosing);
            this.Load += new EventHandler(this.FormInsertModifyOpenings_Load);
            this.Shown += new EventHandler(this.FormInsertModifyOpenings_Shown);
            this.ResumeLayout(false);
        }

    }
}

/*
 * Builds the navigation tree of an MEP-openings configuration window from one shared
 * ConfigurationVM, and lets that configuration be saved, saved under a new name or renamed through
 * Prism events. InitTabs appends thirteen nodes to the inherited TreeNodes collection. The first
 * node holds one tab, the second holds two, and each of the rest holds an offsets, a join-openings
 * and an interference tab. Every node and tab gets its Data pointed at a sub-object of the shared
 * configuration, plus a notification-circle flag computed once from that data while the tree is
 * built. The constructor subscribes to the configuration's PropertyChanged before InitTabs runs,
 * and InitTabs ends by calling the same handler once; on each call the handler invokes
 * RefreshTabImages by reflection on every tab. The three save-style overrides publish the live
 * configuration object to whoever subscribes on the event aggregator.
 */
using System.ComponentModel;
using System.Linq;
using Prism.Events;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.Events;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Wpf.Extensions.ObservableCollections;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// Tree-window view model whose base class receives the same ConfigurationVM as this class, so
    /// both sides work on one configuration instance rather than separate copies.
    /// </summary>
    public class ConfigurationTreeWindowVM : TreeWindowVM
    {

        /// <summary>
        /// Set once in the constructor and read only by SaveConfig, SaveAsConfig and RenameConfig
        /// to reach the Prism repository events; those methods do not check it for null.
        /// </summary>
        private IEventAggregator _eventAggregator;

        private DocumentContainer _docH;

        /// <summary>
        /// Plain accessor over _sas with no change notification. Assigning a new instance changes
        /// what SettingsChangeed passes to the tabs and what CollectCurrentConfiguration returns.
        /// The nodes and tabs still keep the Data references taken from the previous instance
        /// during InitTabs, and the PropertyChanged subscription stays on the object passed to the
        /// constructor.
        /// </summary>
        public ConfigurationVM SAS
        {
            get { return _sas; }
            set { _sas = value; }
        }
        /// <summary>
        /// This default instance is created by the field initializer, but the constructor body
        /// replaces it with the sas argument, so it never reaches the tree.
        /// </summary>
        private ConfigurationVM _sas = new ConfigurationVM();

        /// <summary>
        /// Order matters here: the handler is attached before InitTabs, and InitTabs calls the
        /// handler itself as its last step, so tabs get their images both at build time and on
        /// every later change. A null sas makes the subscription line throw before any tree node is
        /// created.
        /// </summary>
        public ConfigurationTreeWindowVM(IEventAggregator eventAggregator, DocumentContainer docH, ConfigurationVM sas) : base(sas)
        {
            _eventAggregator = eventAggregator;

            _docH = docH;
            _sas = sas;

            // Only PropertyChanged raised by this ConfigurationVM object reaches the handler. A
            // change inside a nested settings object triggers a refresh only if ConfigurationVM
            // raises its own event for it.
            _sas.PropertyChanged += SettingsChangeed;

            // Fills the inherited TreeNodes collection; the configuration must already be stored
            // in _sas because every node reads from it.
            InitTabs();
        }

        /// <summary>
        /// Builds the thirteen top-level nodes in a fixed order, so each region's number minus one
        /// is that node's index in TreeNodes. Every notification flag set here is a snapshot taken
        /// at build time; the later handler refreshes tab images only and never recomputes these
        /// flags.
        /// </summary>
        private void InitTabs()
        {
            #region 1. Main Settings

            // The single tab of the main-settings node edits the MainSettings object directly.
            MainSettingsTab mainSetTab = new MainSettingsTab();
            mainSetTab.Data = _sas.MainSettings;

            // Each node is built from three arguments: a caption looked up by resource key with
            // English fallback text, the tab collection it shows, and a plain key string. The same
            // three-argument pattern repeats for every node below.
            TreeViewNodeProvider mainSettings = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionMainSettings", "Main Settings"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    mainSetTab
                }, "MainSettings");

            // Pack URI into this assembly's embedded resources; a wrong path fails only when the
            // image is loaded, not here.
            mainSettings.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\MainSettings.png";

            // Node and tab share the same MainSettings object as Data, and the node's flag is
            // copied from that object's current value.
            mainSettings.Data = _sas.MainSettings;
            mainSettings.ShowNotificationCircle = _sas.MainSettings.ShowNotificationCircle;
            // First entry in TreeNodes, index 0.
            TreeNodes.Add(mainSettings);

            #endregion

            #region 2. Insulation Settings

            // Duct and pipe insulation tabs share one tab type and differ only in side image,
            // caption, tooltip image and the insulation collection they edit.
            InsulationSettingTab insulationTabDucts = new InsulationSettingTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\InsulationConfigRect.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionDucts", "Ducts"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\InsulationConfigRectToolTip.png");
            // The duct insulation tab edits DuctsInsulations, the same object the three
            // duct-shaped nodes below use for their tab Data.
            insulationTabDucts.Data = _sas.InsulationSettings.DuctsInsulations;
            insulationTabDucts.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.ShowNotificationCircle;

            // Pipe insulation tab, built like the duct tab but pointed at PipesInsulations with
            // the round images.
            InsulationSettingTab insulationTabPipes = new InsulationSettingTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\InsulationConfigRound.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionPipes", "Pipes"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\InsulationConfigRoundToolTip.png");
            insulationTabPipes.Data = _sas.InsulationSettings.PipesInsulations;
            insulationTabPipes.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.ShowNotificationCircle;

            // The insulation node shows ducts first and pipes second, in the order given in this
            // collection.
            TreeViewNodeProvider insulationSettings = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionInsulationSettings", "Insulation Settings"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    insulationTabDucts,
                    insulationTabPipes
                }, "InsulationSettings");

            insulationSettings.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\InsulationConfig.png";
            // Node Data is the parent InsulationSettings, while each tab holds only one branch of
            // it.
            insulationSettings.Data = _sas.InsulationSettings;
            // The node flag is the OR of its two tabs' flags. For example, ducts true and pipes
            // false give true; it is false only when both are false.
            insulationSettings.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.ShowNotificationCircle || _sas.InsulationSettings.PipesInsulations.ShowNotificationCircle;
            TreeNodes.Add(insulationSettings);

            #endregion

            #region 3. Rectangular Ducts

            // The rectangular-duct offsets tab edits the whole DuctsInsulations set; the round and
            // oval nodes below point at the same set and differ only in images and in the element
            // category used for their flags.
            OffsetsTab offsetsTabRect = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\RectangularDuctOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\RectangularDuctOpeningToolTip.png");
            offsetsTabRect.Data = _sas.InsulationSettings.DuctsInsulations;
            // True if at least one insulation entry has non-null settings for the rectangular-duct
            // category, non-null Offsets, and Offsets flagged. An empty Insulations collection
            // gives false. The && chain stops at the first null, so a missing settings object or
            // missing Offsets counts as not flagged rather than throwing. The lookup is repeated
            // up to three times per entry.
            offsetsTabRect.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct) != null 
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct).Offsets != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct).Offsets.ShowNotificationCircle);

            // Unlike OffsetsTab, the join and interference tabs take no image or caption arguments
            // in their constructors.
            JoinOpeningsTab joinTabRect = new JoinOpeningsTab();
            joinTabRect.Data = _sas.InsulationSettings.DuctsInsulations;
            // Same any-entry test as the offsets flag, but it checks JoinOpenings of the
            // rectangular-duct settings, so each of the three tabs can be flagged on its own.
            joinTabRect.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabRect = new InterferenceTab();
            interferenceTabRect.Data = _sas.InsulationSettings.DuctsInsulations;
            // Same any-entry test, applied to the Interference part of the rectangular-duct
            // settings.
            interferenceTabRect.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRectDuct).Interference.ShowNotificationCircle);

            // Tab order in every three-tab node is offsets, join openings, interference.
            TreeViewNodeProvider rectangularDucts = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionRectangularDucts", "Rectangular Ducts"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabRect,
                    joinTabRect,
                    interferenceTabRect,
                }, "RectangularDucts");

            // The node's Data and flag come from RectangularDuctsConfig, not from the insulation
            // data its tabs edit, so the node flag does not depend on the three tab flags above.
            rectangularDucts.Data = _sas.RectangularDuctsConfig;
            rectangularDucts.ShowNotificationCircle = _sas.RectangularDuctsConfig.ShowNotificationCircle;
            rectangularDucts.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\RectangularDucts.png";

            // Index 2 in TreeNodes.
            TreeNodes.Add(rectangularDucts);

            #endregion

            #region 4. Round Ducts

            // Round-duct node: built like the rectangular node, with round-duct images and the
            // round-duct element category in each flag test.
            OffsetsTab offsetsTabRound = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\RoundDuctOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\RoundDuctOpeningToolTip.png");
            offsetsTabRound.Data = _sas.InsulationSettings.DuctsInsulations;
            // Scans DuctsInsulations again with the round-duct category; an entry flagged only for
            // rectangular ducts leaves this flag false.
            offsetsTabRound.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabRound = new JoinOpeningsTab();
            joinTabRound.Data = _sas.InsulationSettings.DuctsInsulations;
            // Join-openings flag for the round-duct category, using the same null-guarded
            // any-entry test.
            joinTabRound.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabRound = new InterferenceTab();
            interferenceTabRound.Data = _sas.InsulationSettings.DuctsInsulations;
            // Interference flag for the round-duct category.
            interferenceTabRound.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningRoundDuct).Interference.ShowNotificationCircle);

            // Round-duct node with the usual three tabs.
            TreeViewNodeProvider roundDucts = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionRoundDucts", "Round Ducts"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabRound,
                    joinTabRound,
                    interferenceTabRound,
                }, "RoundDucts");

            // Node state comes from RoundDuctsConfig.
            roundDucts.Data = _sas.RoundDuctsConfig;
            roundDucts.ShowNotificationCircle = _sas.RoundDuctsConfig.ShowNotificationCircle;
            roundDucts.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\RoundDucts.png";
            // Index 3 in TreeNodes.
            TreeNodes.Add(roundDucts);

            #endregion

            #region 5. Oval Ducts

            // Oval-duct node, the third one over DuctsInsulations, keyed by the oval-duct
            // category.
            OffsetsTab offsetsTabOval = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\OvalDuctOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\OvalDuctOpeningToolTip.png");
            offsetsTabOval.Data = _sas.InsulationSettings.DuctsInsulations;
            // Offsets flag: any duct insulation entry whose oval-duct settings have flagged
            // Offsets.
            offsetsTabOval.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabOval = new JoinOpeningsTab();
            joinTabOval.Data = _sas.InsulationSettings.DuctsInsulations;
            // Join-openings flag for the oval-duct category.
            joinTabOval.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabOval = new InterferenceTab();
            interferenceTabOval.Data = _sas.InsulationSettings.DuctsInsulations;
            // Interference flag for the oval-duct category.
            interferenceTabOval.ShowNotificationCircle = _sas.InsulationSettings.DuctsInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningOvalDuct).Interference.ShowNotificationCircle);

            // Oval-duct node with the usual three tabs.
            TreeViewNodeProvider ovalDucts = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionOvalDucts", "Oval Ducts"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabOval,
                    joinTabOval,
                    interferenceTabOval,
                }, "OvalDucts");

            // Node state comes from OvalDuctsConfig.
            ovalDucts.Data = _sas.OvalDuctsConfig;
            ovalDucts.ShowNotificationCircle = _sas.OvalDuctsConfig.ShowNotificationCircle;
            ovalDucts.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\OvalDuct.png";
            // Index 4 in TreeNodes.
            TreeNodes.Add(ovalDucts);

            #endregion

            #region 6. Pipes: Fire Protection

            // The five pipe nodes all use the same PipeOpening side and tooltip images and the
            // same PipesInsulations Data; what separates them is the element category passed to
            // the flag lookups and the config object on the node.
            OffsetsTab offsetsTabFireProt = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\PipeOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\PipeOpeningToolTip.png");
            offsetsTabFireProt.Data = _sas.InsulationSettings.PipesInsulations;
            // Any pipe insulation entry whose fire-protection settings exist and have flagged
            // Offsets.
            offsetsTabFireProt.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabFireProt = new JoinOpeningsTab();
            joinTabFireProt.Data = _sas.InsulationSettings.PipesInsulations;
            // Join-openings flag for the fire-protection category.
            joinTabFireProt.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabFireProt = new InterferenceTab();
            interferenceTabFireProt.Data = _sas.InsulationSettings.PipesInsulations;
            // Interference flag for the fire-protection category.
            interferenceTabFireProt.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesFireProt).Interference.ShowNotificationCircle);

            // Fire-protection pipe node with the usual three tabs.
            TreeViewNodeProvider pipesFireProtection = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionPipesFireProtection", "Pipes: Fire Protection"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabFireProt,
                    joinTabFireProt,
                    interferenceTabFireProt,
                }, "PipesFireProtection");

            // Node state comes from PipesFireProtectionConfig.
            pipesFireProtection.Data = _sas.PipesFireProtectionConfig;
            pipesFireProtection.ShowNotificationCircle = _sas.PipesFireProtectionConfig.ShowNotificationCircle;
            pipesFireProtection.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Pipes.png";
            // Index 5 in TreeNodes.
            TreeNodes.Add(pipesFireProtection);

            #endregion

            #region 7. Pipes: Plumbing

            // Plumbing pipe node, built like the fire-protection node.
            OffsetsTab offsetsTabPlumb = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\PipeOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\PipeOpeningToolTip.png");
            offsetsTabPlumb.Data = _sas.InsulationSettings.PipesInsulations;
            // Offsets flag for the plumbing category over PipesInsulations.
            offsetsTabPlumb.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabPlumb = new JoinOpeningsTab();
            joinTabPlumb.Data = _sas.InsulationSettings.PipesInsulations;
            // Join-openings flag for the plumbing category.
            joinTabPlumb.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabPlumb = new InterferenceTab();
            interferenceTabPlumb.Data = _sas.InsulationSettings.PipesInsulations;
            // Interference flag for the plumbing category.
            interferenceTabPlumb.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesPlumbing).Interference.ShowNotificationCircle);

            // Plumbing pipe node with the usual three tabs.
            TreeViewNodeProvider pipesPlumbing = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionPipesPlumbing", "Pipes: Plumbing"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabPlumb,
                    joinTabPlumb,
                    interferenceTabPlumb,
                }, "PipesPlumbing");

            // Node state comes from PipesPlumbingConfig.
            pipesPlumbing.Data = _sas.PipesPlumbingConfig;
            pipesPlumbing.ShowNotificationCircle = _sas.PipesPlumbingConfig.ShowNotificationCircle;
            pipesPlumbing.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Pipes.png";
            // Index 6 in TreeNodes.
            TreeNodes.Add(pipesPlumbing);

            #endregion

            #region 8. Pipes: Sanitary

            // Sanitary pipe node, built like the other pipe nodes.
            OffsetsTab offsetsTabSanitary = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\PipeOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\PipeOpeningToolTip.png");
            offsetsTabSanitary.Data = _sas.InsulationSettings.PipesInsulations;
            // Offsets flag for the sanitary category over PipesInsulations.
            offsetsTabSanitary.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabSanitary = new JoinOpeningsTab();
            joinTabSanitary.Data = _sas.InsulationSettings.PipesInsulations;
            // Join-openings flag for the sanitary category.
            joinTabSanitary.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabSanitary = new InterferenceTab();
            interferenceTabSanitary.Data = _sas.InsulationSettings.PipesInsulations;
            // Interference flag for the sanitary category.
            interferenceTabSanitary.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesSanitary).Interference.ShowNotificationCircle);

            // Sanitary pipe node with the usual three tabs.
            TreeViewNodeProvider pipesSanitary = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionPipesSanitary", "Pipes: Sanitary"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabSanitary,
                    joinTabSanitary,
                    interferenceTabSanitary,
                }, "PipesSanitary");

            // Node state comes from PipesSanitaryConfig.
            pipesSanitary.Data = _sas.PipesSanitaryConfig;
            pipesSanitary.ShowNotificationCircle = _sas.PipesSanitaryConfig.ShowNotificationCircle;
            pipesSanitary.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Pipes.png";
            // Index 7 in TreeNodes.
            TreeNodes.Add(pipesSanitary);

            #endregion

            #region 9. Pipes: Hydronic

            // The hydronic node's flag lookups use
            // ElementCategory.MechanicalOpeningPipesHydraulic; changing the category here changes
            // which per-entry settings drive all three flags.
            OffsetsTab offsetsTabHydronic = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\PipeOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\PipeOpeningToolTip.png");
            offsetsTabHydronic.Data = _sas.InsulationSettings.PipesInsulations;
            // Offsets flag for MechanicalOpeningPipesHydraulic over PipesInsulations.
            offsetsTabHydronic.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabHydronic = new JoinOpeningsTab();
            joinTabHydronic.Data = _sas.InsulationSettings.PipesInsulations;
            // Join-openings flag for the same category.
            joinTabHydronic.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabHydronic = new InterferenceTab();
            interferenceTabHydronic.Data = _sas.InsulationSettings.PipesInsulations;
            // Interference flag for the same category.
            interferenceTabHydronic.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesHydraulic).Interference.ShowNotificationCircle);

            // Hydronic pipe node with the usual three tabs.
            TreeViewNodeProvider pipesHydronic = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionPipesHydronic", "Pipes: Hydronic"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabHydronic,
                    joinTabHydronic,
                    interferenceTabHydronic,
                }, "PipesHydronic");

            // Node state comes from PipesHydronicConfig.
            pipesHydronic.Data = _sas.PipesHydronicConfig;
            pipesHydronic.ShowNotificationCircle = _sas.PipesHydronicConfig.ShowNotificationCircle;
            pipesHydronic.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Pipes.png";
            // Index 8 in TreeNodes.
            TreeNodes.Add(pipesHydronic);

            #endregion

            #region 10. Pipes: Other

            // Pipes-other node, the last of the five pipe nodes sharing PipesInsulations.
            OffsetsTab offsetsTabOtherPipes = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\PipeOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\PipeOpeningToolTip.png");
            offsetsTabOtherPipes.Data = _sas.InsulationSettings.PipesInsulations;
            // Offsets flag for the pipes-other category.
            offsetsTabOtherPipes.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther) != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther).Offsets != null
           && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther).Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabOtherPipes = new JoinOpeningsTab();
            joinTabOtherPipes.Data = _sas.InsulationSettings.PipesInsulations;
            // Join-openings flag for the pipes-other category.
            joinTabOtherPipes.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther).JoinOpenings != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther).JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabOtherPipes = new InterferenceTab();
            interferenceTabOtherPipes.Data = _sas.InsulationSettings.PipesInsulations;
            // Interference flag for the pipes-other category.
            interferenceTabOtherPipes.ShowNotificationCircle = _sas.InsulationSettings.PipesInsulations.Insulations.Any(x => x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther) != null
            && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther).Interference != null
                && x.GetOffsetJoinInterferenceSettingsVM(ElementCategory.MechanicalOpeningPipesOther).Interference.ShowNotificationCircle);

            // Pipes-other node with the usual three tabs.
            TreeViewNodeProvider pipesOther = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionPipesOther", "Pipes: Other"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabOtherPipes,
                    joinTabOtherPipes,
                    interferenceTabOtherPipes,
                }, "PipesOther");

            // Node state comes from PipesOtherConfig.
            pipesOther.Data = _sas.PipesOtherConfig;
            pipesOther.ShowNotificationCircle = _sas.PipesOtherConfig.ShowNotificationCircle;
            pipesOther.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Pipes.png";
            // Index 9 in TreeNodes.
            TreeNodes.Add(pipesOther);

            #endregion

            #region 11. Cable trays

            // From here on, each node has its own insulation collection, so the flags read one
            // OffsetJoinInterferenceSettings property per entry instead of looking settings up by
            // element category.
            OffsetsTab offsetsTabCT = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\CableTrayOffset.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\CableTrayOffsetToolTip.png");
            offsetsTabCT.Data = _sas.InsulationSettings.CableTraysInsulations;
            // True if any cable-tray insulation entry has non-null settings with non-null, flagged
            // Offsets. An empty collection or all-null settings gives false.
            offsetsTabCT.ShowNotificationCircle = _sas.InsulationSettings.CableTraysInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
           && x.OffsetJoinInterferenceSettings.Offsets != null
           && x.OffsetJoinInterferenceSettings.Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabCT = new JoinOpeningsTab();
            joinTabCT.Data = _sas.InsulationSettings.CableTraysInsulations;
            // Join-openings flag over cable-tray insulation entries.
            joinTabCT.ShowNotificationCircle = _sas.InsulationSettings.CableTraysInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
            && x.OffsetJoinInterferenceSettings.JoinOpenings != null
                && x.OffsetJoinInterferenceSettings.JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabCT = new InterferenceTab();
            interferenceTabCT.Data = _sas.InsulationSettings.CableTraysInsulations;
            // Interference flag over cable-tray insulation entries.
            interferenceTabCT.ShowNotificationCircle = _sas.InsulationSettings.CableTraysInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
            && x.OffsetJoinInterferenceSettings.Interference != null
                && x.OffsetJoinInterferenceSettings.Interference.ShowNotificationCircle);

            // Cable-tray node with the usual three tabs.
            TreeViewNodeProvider cableTrays = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCableTrays", "Cable Trays"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabCT,
                    joinTabCT,
                    interferenceTabCT,
                }, "CableTrays");

            // Node state comes from CableTraysConfig.
            cableTrays.Data = _sas.CableTraysConfig;
            cableTrays.ShowNotificationCircle = _sas.CableTraysConfig.ShowNotificationCircle;
            cableTrays.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\CableTrays.png";
            // Index 10 in TreeNodes.
            TreeNodes.Add(cableTrays);
            #endregion

            #region 12. Conduits

            // Conduit node, built like the cable-tray node but over ConduitsInsulations with
            // conduit images.
            OffsetsTab offsetsTabConduit = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\ConduitOpening.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\ConduitOpeningToolTip.png");
            offsetsTabConduit.Data = _sas.InsulationSettings.ConduitsInsulations;
            // Offsets flag: any conduit insulation entry whose single settings object has flagged
            // Offsets.
            offsetsTabConduit.ShowNotificationCircle = _sas.InsulationSettings.ConduitsInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
           && x.OffsetJoinInterferenceSettings.Offsets != null
           && x.OffsetJoinInterferenceSettings.Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabConduit = new JoinOpeningsTab();
            joinTabConduit.Data = _sas.InsulationSettings.ConduitsInsulations;
            // Join-openings flag over conduit insulation entries.
            joinTabConduit.ShowNotificationCircle = _sas.InsulationSettings.ConduitsInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
            && x.OffsetJoinInterferenceSettings.JoinOpenings != null
                && x.OffsetJoinInterferenceSettings.JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabConduit = new InterferenceTab();
            interferenceTabConduit.Data = _sas.InsulationSettings.ConduitsInsulations;
            // Interference flag over conduit insulation entries.
            interferenceTabConduit.ShowNotificationCircle = _sas.InsulationSettings.ConduitsInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
            && x.OffsetJoinInterferenceSettings.Interference != null
                && x.OffsetJoinInterferenceSettings.Interference.ShowNotificationCircle);

            // Conduit node with the usual three tabs.
            TreeViewNodeProvider conduits = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionConduits", "Conduits"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsTabConduit,
                    joinTabConduit,
                    interferenceTabConduit,
                }, "Conduits");

            // Node state comes from ConduitsConfig.
            conduits.Data = _sas.ConduitsConfig;
            conduits.ShowNotificationCircle = _sas.ConduitsConfig.ShowNotificationCircle;
            conduits.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Conduits.png";
            // Index 11 in TreeNodes.
            TreeNodes.Add(conduits);
            #endregion

            #region 13. Beams

            // The beam offsets tab uses the same side and tooltip images as the cable-tray offsets
            // tab, while its Data is BeamsInsulations.
            OffsetsTab offsetsBeam = new OffsetsTab(
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Side\\CableTrayOffset.png",
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionCutOffsets", "Cut Offsets"),
                "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\ToolTips\\CableTrayOffsetToolTip.png");
            offsetsBeam.Data = _sas.InsulationSettings.BeamsInsulations;
            // Offsets flag: any beam insulation entry with flagged Offsets in its settings.
            offsetsBeam.ShowNotificationCircle = _sas.InsulationSettings.BeamsInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
           && x.OffsetJoinInterferenceSettings.Offsets != null
           && x.OffsetJoinInterferenceSettings.Offsets.ShowNotificationCircle);

            JoinOpeningsTab joinTabBeam = new JoinOpeningsTab();
            joinTabBeam.Data = _sas.InsulationSettings.BeamsInsulations;
            // Join-openings flag over beam insulation entries.
            joinTabBeam.ShowNotificationCircle = _sas.InsulationSettings.BeamsInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
            && x.OffsetJoinInterferenceSettings.JoinOpenings != null
                && x.OffsetJoinInterferenceSettings.JoinOpenings.ShowNotificationCircle);

            InterferenceTab interferenceTabBeam = new InterferenceTab();
            interferenceTabBeam.Data = _sas.InsulationSettings.BeamsInsulations;
            // Interference flag over beam insulation entries.
            interferenceTabBeam.ShowNotificationCircle = _sas.InsulationSettings.BeamsInsulations.Insulations.Any(x => x.OffsetJoinInterferenceSettings != null
            && x.OffsetJoinInterferenceSettings.Interference != null
                && x.OffsetJoinInterferenceSettings.Interference.ShowNotificationCircle);

            // Beam node with the usual three tabs, the last node built.
            TreeViewNodeProvider beams = new TreeViewNodeProvider(
                ObvoTra.CutOpening.Mui.CutOpeningMui.GetString("globalCaptionBeams", "Beams"), new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetsBeam,
                    joinTabBeam,
                    interferenceTabBeam,
                }, "Beams");

            // Node state comes from BeamsConfig.
            beams.Data = _sas.BeamsConfig;
            beams.ShowNotificationCircle = _sas.BeamsConfig.ShowNotificationCircle;
            beams.ImageResourceName = "pack://application:,,,/ObvoTra.CutOpening.Structural;component\\MepOpenings\\MepOpeningsConfig\\Resources\\Images\\Tree\\Beams64x64.png";
            // Index 12 and last in TreeNodes.
            TreeNodes.Add(beams);
            #endregion

            // Runs the refresh once after all thirteen nodes exist. Without this call, tab images
            // would be refreshed only at the first PropertyChanged. Passing nulls works because
            // the handler reads neither argument.
            SettingsChangeed(null, null);
        }

        /// <summary>
        /// Public so that it can be both the PropertyChanged handler and the direct call at the end
        /// of InitTabs. It ignores sender and e, so any property change refreshes every tab.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            // The outer catch absorbs failures while enumerating nodes or their tab collections,
            // so a refresh never propagates an exception to the code that raised PropertyChanged.
            try
            {
                // Walks the tree in TreeNodes order and, inside each node, in tab order.
                foreach (var node in TreeNodes)
                {
                    // TabsProvider is the tab collection passed to each node's constructor in
                    // InitTabs.
                    foreach (var tab in node.TabsProvider)
                    {
                        // The per-tab catch lets one failing tab be skipped while the loop goes on
                        // to the rest.
                        try
                        {
                            // Type.GetMethod(string) finds only a public method with this exact
                            // name. If a tab type has none, GetMethod returns null and Invoke
                            // throws NullReferenceException; several overloads throw
                            // AmbiguousMatchException; an exception inside the method arrives
                            // wrapped in TargetInvocationException. The catch below absorbs all
                            // three, so such tabs are skipped silently. The single argument is the
                            // current SAS value, so a matching method must take one parameter that
                            // accepts a ConfigurationVM.
                            tab.GetType().GetMethod("RefreshTabImages").Invoke(tab, new object[] { SAS });
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Publishes the configuration on the repository save event; the actual storing is left to
        /// whatever subscribers the aggregator has. With no subscribers, Publish does nothing.
        /// </summary>
        public override void SaveConfig()
        {
            // The payload is the same object held in _sas; no copy is made here, so subscribers
            // see, and can change, the live configuration the window edits.
            this._eventAggregator.GetEvent<RepositorySaveEvent<ConfigurationVM>>().Publish(CollectCurrentConfiguration());
        }

        /// <summary>
        /// Same as SaveConfig but on the save-as event, leaving the choice of a new target to its
        /// subscribers.
        /// </summary>
        public override void SaveAsConfig()
        {
            this._eventAggregator.GetEvent<RepositorySaveAsEvent<ConfigurationVM>>().Publish(CollectCurrentConfiguration());
        }

        /// <summary>
        /// Publishes the live configuration on the rename event; this class does not handle the new
        /// name itself.
        /// </summary>
        public override void RenameConfig()
        {
            this._eventAggregator.GetEvent<RepositoryRenameEvent<ConfigurationVM>>().Publish(CollectCurrentConfiguration());
        }

        /// <summary>
        /// Returns the live configuration rather than gathering values from the tabs. Every node
        /// and tab was given sub-objects of this instance as Data, so whatever they change on those
        /// objects is already part of the returned value.
        /// </summary>
        public ConfigurationVM CollectCurrentConfiguration()
        {
            return _sas;
        }
    }
}

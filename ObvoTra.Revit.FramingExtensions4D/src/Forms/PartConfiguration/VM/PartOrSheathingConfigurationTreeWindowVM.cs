/*
 * Builds the navigation tree of a configuration window from a part or sheathing configuration
 * object and keeps the tree in step with it. The constructor stores the configuration, subscribes
 * to its property changes when it raises them, then fills TreeNodes. The configuration's runtime
 * type picks one of two builders, and any other type adds no nodes. Each builder adds nodes whose
 * tab providers are bound to parts of the configuration, then subscribes to the configuration's
 * VisibilityChanged event to show or hide those nodes and tabs. Image folders come from two path
 * properties that read the global host type and steel-tool state on every access. After building,
 * and on each property change of the configuration, every tab that exposes a RefreshTabImages
 * method is asked through reflection to refresh its images.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using ObvoTra.CollectionExtensions;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Repository.Configuration;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L;
using ObvoTra.SplitExtentions;
using ObvoTra.Utilities.ErrorLogUtils;
using ObvoTra.Wpf.Extensions.ObservableCollections;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using Ac.Mui;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Window view model over one configuration object of type T. The constraints require a
    /// reference type with a parameterless constructor that implements both configuration
    /// interfaces. The tree only gets content when the instance is a PartConfigurationVM or a
    /// SheathingConfigurationVM, which InitTabs decides with a type switch.
    /// </summary>
    public class PartOrSheathingConfigurationTreeWindowVM<T> : TreeWindowVM
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {

        /// <summary>
        /// The configuration defaults to null; it is handed to the base view model and kept here.
        /// With null, the type switch in InitTabs matches no case, so no nodes are added, and no
        /// property-change subscription is made.
        /// </summary>
        public PartOrSheathingConfigurationTreeWindowVM(T effectiveConfigurationVm = null) : base(
            effectiveConfigurationVm)
        {
            EffectiveConfigurationVm = effectiveConfigurationVm;
            // The subscription is made only when the configuration raises property change
            // notifications; otherwise tab images are refreshed just once, at the end of InitTabs.
            if (EffectiveConfigurationVm is INotifyPropertyChanged configMotifyProp)
            {
                configMotifyProp.PropertyChanged += SettingsChanged;
            }

            // Runs last, after EffectiveConfigurationVm is set, because the type switch and the
            // closing SettingsChanged call both read that property.
            InitTabs();
        }

        #region Props

        /// <summary>
        /// Get-only and assigned once in the constructor; it is the object every tab's
        /// RefreshTabImages receives in SettingsChanged.
        /// </summary>
        public T EffectiveConfigurationVm { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Base folder for the node images of a part configuration, chosen from two global flags
        /// each time it is read. Any host type other than WallFrame, floor and roof alike, uses the
        /// Floor folders, and the steel tool picks the metal variant. For example, a roof frame in
        /// the steel tool gives ImagesFloorMetal\Tree, and a wall frame in the wood tool gives
        /// Images\Tree. The builders append a file name to it.
        /// </summary>
        private static string TreeImagesBasePathPartConf
        {
            get
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FrameHostType.WallFrame)
                {
                    return GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal\\Tree\\"
                        : "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood\\Tree\\";
                }
                else
                {
                    return GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM\\Tree\\"
                        : "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tree\\";
                }
            }
        }
        /// <summary>
        /// Same four-way choice as TreeImagesBasePathPartConf, but for sheathing configurations:
        /// the folders sit directly under Resources rather than under NonSheathingParts, so the two
        /// kinds of configuration draw node images from separate sets.
        /// </summary>
        private static string TreeImagesBasePathSheathingConf
        {
            get
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FrameHostType.WallFrame)
                {
                    return GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal\\Tree\\"
                        : "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood\\Tree\\";
                }
                else
                {
                    return GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\ImagesM\\Tree\\"
                        : "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                        "\\Forms\\PartConfiguration\\Resources\\Images\\Tree\\";
                }
            }
        }

        private void InitTabs()
        {
            // Governs the L, V and T connection nodes and the start-end connection tabs; it starts
            // true and stays true for a wall frame host.
            var isVisibleTreeOrTab = true;
            try
            {               
                // On any host other than a wall frame, those connection nodes start hidden unless
                // OPEN_ALL_TREE is set. The builders also AND this flag into their visibility
                // handlers, so later visibility events cannot show them either.
                if ((GLOBAL_STATE.FRAME_HOST_TYPE != FrameHostType.WallFrame)
                    && (GLOBAL_SETTINGS.OPEN_ALL_TREE == false))
                {
                    isVisibleTreeOrTab = false;
                }
                // Dispatch on the runtime type of the configuration; a configuration that is
                // neither view model falls through and adds nothing to TreeNodes.
                switch (this.EffectiveConfigurationVm)
                {
                    case PartConfigurationVM partConfigurationVm:
                        InitTabsPartConfiguration(partConfigurationVm, isVisibleTreeOrTab);
                        break;
                    case SheathingConfigurationVM sheathingConfigurationVm:
                        InitTabsSheathingConfiguration(sheathingConfigurationVm, isVisibleTreeOrTab);
                        break;
                }

                // Refreshes tab images once now that the tabs exist; the null arguments are
                // harmless because SettingsChanged reads neither of them.
                SettingsChanged(null, null);
            }
            catch (System.Exception e)
            {
                // An exception while building is logged and not rethrown, so the constructor still
                // finishes and the tree keeps whichever nodes were added before the failure.
                ErrorLogger.LogError(e);
            }
        }
                
        /// <summary>
        /// Fills TreeNodes for a part configuration with ten nodes in a fixed order: dimensions,
        /// layout, division profile, mark, opening, L, V, free end, T and CNC nailing. Most tabs
        /// are GenericMouseMoveChangeImageTabProviderBase instances built from a string key, a
        /// localized caption, a pack URI folder and a second key, with Data set to the settings
        /// object they edit. It ends by wiring the configuration's VisibilityChanged event to node
        /// and tab visibility.
        /// </summary>
        private void InitTabsPartConfiguration(PartConfigurationVM partConfigurationVm, bool isVisibleTreeOrTab)
        {
            // Runs before any tab is bound; the VisibilityChanged handler is attached only at the
            // end of this method, so visibility events raised during this call do not reach it.
            partConfigurationVm.InitDisplayAttributes();

            // Tab images for the part builder always come from the NonSheathingParts Images\Tabs
            // folders, whatever the host type or tool; only the node icons follow
            // TreeImagesBasePathPartConf.
            var sheatingDimensionTab = new GenericMouseMoveChangeImageTabProviderBase
                ("SheathingDimensionsTree_Tab1",
                Localization.GetString("globalCaptionPartDimensions"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheatingDimensions\\",
                  "SheathingDimensionsTree_Tab1")
            {
                Data = partConfigurationVm.SheatingDimensionSettings
            };

            // Prefix for wood-tool node image names: "floor " or "roof " for those hosts, empty
            // for a wall frame or any other host. For a floor frame in the wood tool the
            // dimensions icon becomes the ImagesFloorWood\Tree folder plus "floor paneling
            // dimensions.png"; the steel tool ignores the prefix and uses a fixed file name.
            string pageDependencyPath = "";
            if (GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.FloorFrame)
                pageDependencyPath = "floor ";
            if (GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.RoofFrame)
                pageDependencyPath = "roof ";

            // The node and its only tab share the same Data object, the dimension settings.
            var sheathingDimensionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionPartDimensions"),
                 new ObservableCollectionEx<ITreeViewTabProvider>{ sheatingDimensionTab }, "SheatingDimensions")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                   (GLOBAL_STATE.IsSteelTool() ? "SheathingDimensionsTree.png": $"{pageDependencyPath}paneling dimensions.png"),
                Data = partConfigurationVm.SheatingDimensionSettings
            };
            // The order of these Add calls is the order of TreeNodes.
            TreeNodes.Add(sheathingDimensionNode);

            // First of the two tabs of the layout node; the split settings tab follows it.
            var layoutTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("SheathingLayoutTabSingleLayer",
                 FramingLocalizationUtils.GetString("globalCaptionPartLayout"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheathingLayout\\",
                  "Sheathing_LayoutTree_Tab1")
            {
                Data = partConfigurationVm.SheatingLayoutSettings
            };

            var splitSettingsTab = new SplitSettingsTabProvider();
            // SplitS is given a fresh SplitSettings when it is null, so the split tab is never
            // bound to settings without it; this changes the configuration object itself.
            if (partConfigurationVm.SplitSettings.SplitS == null) 
            {
                partConfigurationVm.SplitSettings.SplitS = new SplitSettings();
            }
            splitSettingsTab.Data = partConfigurationVm.SplitSettings;

            var layoutTabsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        { layoutTab, splitSettingsTab };
            var layoutNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionPartLayout"),
                 layoutTabsDimensions,
                "SheathingLayout")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}paneling layout.png"),
                Data = partConfigurationVm.SheatingLayoutSettings
            };
            TreeNodes.Add(layoutNode);


            // Shares the layout tab's caption, image folder, second key and layout settings as
            // Data, and differs from layoutTab only in its first key; it sits under its own
            // division profile node.
            var divisionProfileTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("DivisionProfileSingleLayerTab",
                 FramingLocalizationUtils.GetString("globalCaptionPartLayout"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheathingLayout\\",
                  "Sheathing_LayoutTree_Tab1")
            {
                Data = partConfigurationVm.SheatingLayoutSettings
            };
            // In the steel tool this node, the mark node and the CNC node all reuse the layout
            // icon SheathingLayoutTree.png; only the wood names differ between them.
            var divisionProfileNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionDivisionProfile"),
                 new ObservableCollectionEx<ITreeViewTabProvider>{ divisionProfileTab }, "DivisionProfile")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}paneling division profile.png"),
                Data = partConfigurationVm.SheatingLayoutSettings
            };
            TreeNodes.Add(divisionProfileNode);

            var markTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("SheatingMarkTabSingleLayer",
                 FramingLocalizationUtils.GetString("globalCaptionSheathingMark"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\Mark\\",
                  "Sheathing_MarkTree_Tab1")
            {
                Data = partConfigurationVm.SheatingMarkSettings
            };
            var markNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionSheathingMark"),
                 new ObservableCollectionEx<ITreeViewTabProvider>{ markTab }, "SheathingMark")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}paneling mark settings.png"),
                Data = partConfigurationVm.SheatingMarkSettings
            };
            TreeNodes.Add(markNode);

            // The opening tab and its node both edit OpeningsSettings.
            var openingOffsetTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("AdditionalOpeningOffsetTabTabSingleLayer",
                 FramingLocalizationUtils.GetString("globalCaptionOpening"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\Opening\\",
                  "Sheathing_OpeningTree_Tab1")
            {
                Data = partConfigurationVm.OpeningsSettings
            };
            var additionalOpeningOffsets = new TreeViewNodeProvider(Localization.GetString("globalCaptionOpening"),
                 new ObservableCollectionEx<ITreeViewTabProvider>{ openingOffsetTab }, "Opening")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                (GLOBAL_STATE.IsSteelTool() ? "OpeningTree.png" : $"{pageDependencyPath}paneling opening.png"),
                Data = partConfigurationVm.OpeningsSettings
            };
            TreeNodes.Add(additionalOpeningOffsets);

            // The outer and inner corner tabs share one first key and take the OuterCorner and
            // InnerCorner parts of LConnectionSettings as Data.
            var lOuterCornerTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSettingsTabSingleLayer", 
                 Localization.GetString("globalCaptionOuterCorner"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\L\\Outer-Corner-Inner-Sheating\\",
                  "LConnectionTree_Tab1")
            {
                Data = partConfigurationVm.LConnectionSettings.OuterCorner
            };
            var lInnerCornerTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSettingsTabSingleLayer", 
                 Localization.GetString("globalCaptionInnerInnerCorner"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\L\\Inner-Corner-Inner-Sheating\\",
                  "LConnectionTree_Tab2")
            {
                Data = partConfigurationVm.LConnectionSettings.InnerCorner
            };
            // The inner corner tab is listed before the outer one, the reverse of their creation
            // order.
            var lConnectionsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        { lInnerCornerTab, lOuterCornerTab };
            // Starts hidden when isVisibleTreeOrTab is false; its third argument is the same
            // string the V node passes.
            var lConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionLConnection"),
                 lConnectionsDimensions, "LOutterCornerInner")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                (GLOBAL_STATE.IsSteelTool() ? "LConnectionTree.png" : $"{pageDependencyPath}paneling L connection.png"),
                Data = partConfigurationVm.LConnectionSettings,
                IsVisible = isVisibleTreeOrTab
            };
            TreeNodes.Add(lConnectionNode);

            // The V tabs mirror the L tabs, with images from the V folders, the two corners of
            // VConnectionSettings as Data and the same second keys as the L tabs.
            var vOuterCornerTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSettingsTabSingleLayer",
                 Localization.GetString("globalCaptionOuterCorner"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\V\\Outer-Corner-Inner-Sheating\\",
                  "LConnectionTree_Tab1")
            {
                Data = partConfigurationVm.VConnectionSettings.OuterCorner
            };
            var vInnerCornerTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSettingsTabSingleLayer",
                 Localization.GetString("globalCaptionInnerInnerCorner"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\V\\Inner-Corner-Inner-Sheating\\",
                  "LConnectionTree_Tab2")
            {
                Data = partConfigurationVm.VConnectionSettings.InnerCorner
            };
            var vConnectionsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        { vInnerCornerTab, vOuterCornerTab };
            var vConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionVConnectionTree"),
                 vConnectionsDimensions, "LOutterCornerInner")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "VConnectionTree.png" : $"{pageDependencyPath}paneling V connection.png"),
                Data = partConfigurationVm.VConnectionSettings,
                IsVisible = isVisibleTreeOrTab
            };
            TreeNodes.Add(vConnectionNode);

            // Of the three free end tabs only this start-end tab takes its initial visibility from
            // isVisibleTreeOrTab; the free start and free end tabs get no initial IsVisible here.
            var freeStartEndInnerTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSettingsTabSingleLayer",
                 Localization.GetString("globalCaptionStartEndConnection"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\EndConnection\\Start-End-Connection-Inner\\",
                  "EndConnectionTree_Tab1")
            {
                Data = partConfigurationVm.FreeEndConnectionSettings.StartEndConnectionSheatingSettings,
                IsVisible = isVisibleTreeOrTab
            };
            var totallyFreeStartTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSingleSettingsTabSingleLayer",
                 FramingLocalizationUtils.GetString("globalCaptionFreeEndStart"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\EndConnection\\Free-End-Outer-Inner\\",
                  "EndConnectionTree_Tab3")
            {
                Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings
            };
            var totallyFreeEndTab = new GenericMouseMoveChangeImageTabProviderBase
                ("PartConnectionSingleSettingsTabSingleLayer",
                Localization.GetString("globalCaptionFreeEndEnd"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\EndConnection\\Free-End-End-Outer-Inner\\",
                  "EndConnectionTree_Tab4")
            {
                Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings
            };
            var fConnectionsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        {freeStartEndInnerTab , totallyFreeStartTab,
                        totallyFreeEndTab};
            // Unlike the L, V and T nodes, the free end node is given no initial IsVisible.
            var freeConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionFreeEndConnection"),
                 fConnectionsDimensions, "FConnection")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "EndConnectionTree.png" : $"{pageDependencyPath}paneling end connection.png"),
                Data = partConfigurationVm.FreeEndConnectionSettings
            };
            TreeNodes.Add(freeConnectionNode);

            var tConnectionTab = new GenericMouseMoveChangeImageTabProviderBase
                 ("PartConnectionSettingsTabSingleLayer",
                 Localization.GetString("globalCaptionTConnection"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\T\\",
                  "TConnectionTree_Tab1")
            {
                Data = partConfigurationVm.TConnectionSettings
            };
            // The T node has a single tab and starts with isVisibleTreeOrTab as its visibility.
            var tConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionTConnection"),
                 new ObservableCollectionEx<ITreeViewTabProvider>{ tConnectionTab }, "TConnection")
            {
                ImageResourceName = TreeImagesBasePathPartConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "TConnectionTree.png" : $"{pageDependencyPath}paneling T connection.png"),
                Data = partConfigurationVm.TConnectionSettings,
                IsVisible = isVisibleTreeOrTab
            };
            TreeNodes.Add(tConnectionNode);

            // A dedicated CncNailingTab whose caption is set after construction; it edits the CNC
            // nailing settings.
            var cncNailingTab = new CncNailingTab();cncNailingTab.DisplayName = Localization.GetString("globalCaptionPartCncNailing");
            cncNailingTab.Data = partConfigurationVm.CncNailingSettings;
            // The node's Data is the layout settings, not the CNC settings its tab edits.
            var cncNailingNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionPartCncNailing"),
                 new ObservableCollectionEx<ITreeViewTabProvider> 
                 { cncNailingTab }, "SheathingCncNailing")
            {
                // Visible only when OPEN_ALL_TREE is set; the VisibilityChanged handler below
                // never touches this node, so it keeps this value.
                ImageResourceName = TreeImagesBasePathPartConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}paneling layout.png"),
                Data = partConfigurationVm.SheatingLayoutSettings,
                IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE
            };
            TreeNodes.Add(cncNailingNode);

            // Called once on each node after all ten are added, so a node added after this line
            // would not receive the call.
            TreeNodes.ForEachExt(x => x.SetVerticalListViewItems());

            // Each event recomputes node and tab visibility from the event's settings, using the
            // local node and tab variables captured by this lambda. Tabs not named in the handler,
            // such as the layout, split settings, division profile, mark, opening, T and CNC tabs,
            // keep their current visibility.
            partConfigurationVm.VisibilityChanged += (sender, args) =>
                {
                    var visibilitySettings = args.VisibilitySettings;
                    sheathingDimensionNode.IsVisible = visibilitySettings.IsSheathingDimensionsVisible;
                    layoutNode.IsVisible = visibilitySettings.IsSheathingLayoutVisible;
                    divisionProfileNode.IsVisible = visibilitySettings.IsDivisionProfileVisible;
                    markNode.IsVisible = visibilitySettings.IsMarkSettingsVisible;
                    additionalOpeningOffsets.IsVisible = visibilitySettings.IsOpeningVisible;
                    // ANDing with isVisibleTreeOrTab keeps a connection node hidden on a floor or
                    // roof host without OPEN_ALL_TREE: there the flag is false, so the node stays
                    // hidden even when IsLConnectionVisible is true. The V and T nodes and the
                    // start-end tab follow the same rule.
                    lConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsLConnectionVisible;
                    // Corner tabs use their own flags alone, without isVisibleTreeOrTab.
                    lOuterCornerTab.IsVisible = visibilitySettings.IsLConnectionOuterCornerVisible;
                    lInnerCornerTab.IsVisible = visibilitySettings.IsLConnectionInnerCornerVisible;
                    vConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsVConnectionVisible;
                    vOuterCornerTab.IsVisible = visibilitySettings.IsVConnectionOuterCornerVisible;
                    vInnerCornerTab.IsVisible = visibilitySettings.IsVConnectionInnerCornerVisible;
                    tConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsTConnectionVisible;
                    // The free end node uses its flag alone; of its tabs only the start-end tab is
                    // limited by isVisibleTreeOrTab.
                    freeConnectionNode.IsVisible = visibilitySettings.IsEndConnectionVisible;
                    freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsStartEndConnectionVisible;
                    totallyFreeStartTab.IsVisible = visibilitySettings.IsFreeStartConnectionVisible;
                    totallyFreeEndTab.IsVisible = visibilitySettings.IsFreeEndConnectionVisible;
                };
        }

        /// <summary>
        /// Sheathing counterpart of InitTabsPartConfiguration, adding the same ten nodes in the
        /// same order. Here most settings come in inner and outer sheathing halves, each edited by
        /// its own tab, and the visibility handler also gates each half by the inner or outer
        /// sheathing flag. Node icons use TreeImagesBasePathSheathingConf and "sheathing" image
        /// names.
        /// </summary>
        private void InitTabsSheathingConfiguration(SheathingConfigurationVM sheathingConfigVm, bool isVisibleTreeOrTab)
        {
            // Each settings group is prepared before its tabs are built: the dimension and L
            // settings get false, the V settings true, and the rest no argument.
            sheathingConfigVm.SheatingDimensionSettings.InitDisplayAttributes(false);
            sheathingConfigVm.LConnectionSettings.InitDisplayAttributes(false);
            sheathingConfigVm.VConnectionSettings.InitDisplayAttributes(true);
            sheathingConfigVm.TConnectionSettings.InitDisplayAttributes();
            sheathingConfigVm.FreeEndConnectionSettings.InitDisplayAttributes();
            sheathingConfigVm.SheatingLayoutSettings.InitDisplayAttributes();
            sheathingConfigVm.SheatingMarkSettings.InitDisplayAttributes();
            sheathingConfigVm.AdditionalOpeningOffsets.InitDisplayAttributes();

            // Same floor, roof or empty file name prefix as in the part builder, here followed by
            // sheathing image names.
            string pageDependencyPath = "";
            if (GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.FloorFrame)
                pageDependencyPath = "floor ";
            if (GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.RoofFrame)
                pageDependencyPath = "roof ";

            // A single dedicated tab; unlike in the part builder, this dimensions tab itself is
            // also switched by the visibility handler below.
            var sheathingTabProvider = new SheatingDimensionsTabProvider { Data = sheathingConfigVm.SheatingDimensionSettings };
            var sheathingDimensionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionSheatingDimensions"),
                 new ObservableCollectionEx<ITreeViewTabProvider> { sheathingTabProvider }, "SheatingDimensions")
            {
                // For a wall frame in the wood tool this resolves to the Images\Tree folder plus
                // "sheathing dimensions.png"; for a roof frame in the steel tool, to
                // ImagesFloorMetal\Tree plus "SheathingDimensionsTree.png".
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingDimensionsTree.png" : $"{pageDependencyPath}sheathing dimensions.png"),
                Data = sheathingConfigVm.SheatingDimensionSettings
            };
            TreeNodes.Add(sheathingDimensionNode);

            // Layout is split into inner and outer tabs bound to the InnerSheathing and
            // OuterSheathing halves, while the node keeps the whole layout settings as Data.
            var layoutInnerTabProvider = new SheatingLayoutInnerTabProvider { Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing };
            var layoutOuterTabProvider = new SheatingLayoutOuterTabProvider { Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing };
            var layoutDimensions = new ObservableCollectionEx<ITreeViewTabProvider> { layoutInnerTabProvider, layoutOuterTabProvider };
            var layoutNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionSheathingLayout"),
                 layoutDimensions, "SheathingLayout")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}sheathing layout.png"),
                Data = sheathingConfigVm.SheatingLayoutSettings
            };
            TreeNodes.Add(layoutNode);

            // The division profile tabs edit the same inner and outer layout halves as the layout
            // tabs, through their own provider types.
            var divisionProfileInnerTabProvider = new DivisionProfileInnerTabProvider { Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing };
            var divisionProfileOuterTabProvider = new DivisionProfileOuterTabProvider { Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing };
            var divisionProfileDimensions = new ObservableCollectionEx<ITreeViewTabProvider> { divisionProfileInnerTabProvider, divisionProfileOuterTabProvider };
            var divisionProfileNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionDivisionProfile"),
                 divisionProfileDimensions, "DivisionProfile")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}sheathing division profile.png"),
                Data = sheathingConfigVm.SheatingLayoutSettings
            };
            TreeNodes.Add(divisionProfileNode);

            // Mark settings and, below, opening offsets follow the same inner and outer pattern as
            // the layout.
            var markInnerTab = new SheatingMarkInnerTabProvider { Data = sheathingConfigVm.SheatingMarkSettings.InnerSheathing };
            var markOuterTab = new SheatingMarkOuterTabProvider { Data = sheathingConfigVm.SheatingMarkSettings.OuterSheathing };
            var markDimensions = new ObservableCollectionEx<ITreeViewTabProvider> { markInnerTab, markOuterTab };
            var markNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionSheathingMark"),
                 markDimensions, "SheathingMark")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}sheathing mark settings.png"),
                Data = sheathingConfigVm.SheatingMarkSettings
            };
            TreeNodes.Add(markNode);

            var offsetInner = new AdditionalOpeningOffsetInnerTabProvider { Data = sheathingConfigVm.AdditionalOpeningOffsets.InnerSheathing };
            var offsetOuter = new AdditionalOpeningOffsetOutterTabProvider { Data = sheathingConfigVm.AdditionalOpeningOffsets.OuterSheathing };
            var offsetDimensions = new ObservableCollectionEx<ITreeViewTabProvider> { offsetInner, offsetOuter };
            var additionalOpeningOffsets = new TreeViewNodeProvider(Localization.GetString("globalCaptionOpening"),
                 offsetDimensions, "Opening")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "OpeningTree.png" : $"{pageDependencyPath}sheathing opening.png"),
                Data = sheathingConfigVm.AdditionalOpeningOffsets
            };
            TreeNodes.Add(additionalOpeningOffsets);

            #region L

            // Four L tabs, one for each pairing of corner (outer or inner) and sheathing side
            // (inner or outer), each bound to its own settings object.
            var lOuterCornerInnerTab = new LOutterCornerInnerTabProvider { Data = sheathingConfigVm.LConnectionSettings.OuterCornerInnerSheatingSettings };
            var lOuterCornerOuterTab = new LOuterCornerOuterTabProvider { Data = sheathingConfigVm.LConnectionSettings.OuterCornerOuterSheatingSettings };
            var lInnerCornerOuterTab = new LInnerCornerOuterTabProvider { Data = sheathingConfigVm.LConnectionSettings.InnerCornerOuterSheatingSettings };
            var lInnerCornerInnerTab = new LInnerCornerInnerTabProvider { Data = sheathingConfigVm.LConnectionSettings.InnerCornerInnerSheatingSettings };

            // Built here but used only as the single tab of the T node further down, where it
            // edits the T connection's Settings object.
            var connectionProvider = new ConnectionTabProvider { Data = sheathingConfigVm.TConnectionSettings.Settings };

            // Inner-sheathing tabs come first, and within each side the outer corner precedes the
            // inner corner.
            var lConnectionsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        { lOuterCornerInnerTab, lInnerCornerInnerTab,
                         lOuterCornerOuterTab, lInnerCornerOuterTab };

            var lConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionLConnection"),
                 lConnectionsDimensions, "LOutterCornerInner")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                (GLOBAL_STATE.IsSteelTool() ? "LConnectionTree.png" : $"{pageDependencyPath}sheathing L connection.png"),
                Data = sheathingConfigVm.LConnectionSettings,
                IsVisible = isVisibleTreeOrTab
            };
            TreeNodes.Add(lConnectionNode);

            #endregion
            
            #region V Connection
            // The V tabs use the generic provider with
            // ProjectPartsManager.PartConnectionSettingsTab as first key and images from the
            // Images\Tabs\V folders outside NonSheathingParts.
            var vOuterCornerInnerTab = new GenericMouseMoveChangeImageTabProviderBase
                 (Classes.ProjectPartsManager.PartConnectionSettingsTab,
                 Localization.GetString("globalCaptionOuterInnerSheating"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Outer-Corner-Inner-Sheating\\",
                  "LConnectionTree_Tab1")
            {
                Data = sheathingConfigVm.VConnectionSettings.OuterCornerInnerSheatingSettings
            };

            var vOuterCornerOuterTab = new GenericMouseMoveChangeImageTabProviderBase
                 (Classes.ProjectPartsManager.PartConnectionSettingsTab,
                 Localization.GetString("globalCaptionOuterOutterSheating"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Outer-Corner-Outer-Sheating\\",
                  "LConnectionTree_Tab3")
            {
                Data = sheathingConfigVm.VConnectionSettings.OuterCornerOuterSheatingSettings
            };

            var vInnerConerOuterTab = new GenericMouseMoveChangeImageTabProviderBase
                 (Classes.ProjectPartsManager.PartConnectionSettingsTab,
                 Localization.GetString("globalCaptionInnerOuterSheating"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Outer-Sheating\\",
                  "LConnectionTree_Tab4")
            {
                Data = sheathingConfigVm.VConnectionSettings.InnerCornerOuterSheatingSettings
            };

            var vInnerCornerInnerTab = new GenericMouseMoveChangeImageTabProviderBase
                 (Classes.ProjectPartsManager.PartConnectionSettingsTab,
                 Localization.GetString("globalCaptionInnerInnerSheating"),
                  "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                  "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Inner-Sheating\\",
                  "LConnectionTree_Tab2")
            {
                Data = sheathingConfigVm.VConnectionSettings.InnerCornerInnerSheatingSettings
            };

            // Same order as the L tabs: outer-inner, inner-inner, outer-outer, inner-outer.
            var vConnectionsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        { vOuterCornerInnerTab, vInnerCornerInnerTab,
                          vOuterCornerOuterTab, vInnerConerOuterTab};
            var vConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionVConnectionTree"),
                 vConnectionsDimensions, "LOutterCornerInner")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "VConnectionTree.png" : $"{pageDependencyPath}sheathing V connection.png"),
                Data = sheathingConfigVm.VConnectionSettings,
                IsVisible = isVisibleTreeOrTab
            };
            TreeNodes.Add(vConnectionNode);
            #endregion

            #region F Connection
            // Both start-end tabs start visible only when isVisibleTreeOrTab is true.
            var freeStartEndInnerTab = new Tabs.F.FreeStartEndInner { Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionInnerSheatingSettings, IsVisible = isVisibleTreeOrTab };
            var freeStartEndOuterTab = new Tabs.F.FreeStartEndOuter { Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionOuterSheatingSettings, IsVisible = isVisibleTreeOrTab };

            // The free start and free end tabs are bound to single settings objects, not split by
            // sheathing side, and get no initial IsVisible here.
            var totallyFreeStartTabProvider = new FreeEndStartTabProvider { Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings };

            var totallyFreeEndTabProvider = new Tabs.F.FreeEndEndTabProvider { Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings };

            var fConnectionsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        {freeStartEndInnerTab ,freeStartEndOuterTab,
                         totallyFreeStartTabProvider, totallyFreeEndTabProvider};

            var freeConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionFreeEndConnection"),
                 fConnectionsDimensions, "FConnection")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "EndConnectionTree.png" : $"{pageDependencyPath}sheathing end connection.png"),
                Data = sheathingConfigVm.FreeEndConnectionSettings
            };
            TreeNodes.Add(freeConnectionNode);
            #endregion
            
            #region T Connection
            // The T node holds only the connectionProvider created in the L region.
            var tConnectionDimensions = new ObservableCollectionEx<ITreeViewTabProvider>
                        { connectionProvider };
            var tConnectionNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionTConnection"),
                 tConnectionDimensions, "TConnection")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                 (GLOBAL_STATE.IsSteelTool() ? "TConnectionTree.png" : $"{pageDependencyPath}sheathing T connection.png"),
                Data = sheathingConfigVm.TConnectionSettings,
                IsVisible = isVisibleTreeOrTab
            };
            TreeNodes.Add(tConnectionNode);
            #endregion
            
            #region Cnc Tab
            // As in the part builder, the CNC node's Data is the layout settings and its
            // visibility is fixed by OPEN_ALL_TREE; this CNC tab is given no DisplayName here.
            var cncNailingTab = new CncNailingTab();
            cncNailingTab.Data = sheathingConfigVm.CncNailingSettings;
            var cncNailingNode = new TreeViewNodeProvider(Localization.GetString("globalCaptionSheathingCncNailing"),
                 new ObservableCollectionEx<ITreeViewTabProvider> { cncNailingTab }, "SheathingCncNailing")
            {
                ImageResourceName = TreeImagesBasePathSheathingConf +
                                (GLOBAL_STATE.IsSteelTool() ? "SheathingLayoutTree.png" : $"{pageDependencyPath}sheathing layout.png"),
                Data = sheathingConfigVm.SheatingLayoutSettings,
                IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE
            };
            TreeNodes.Add(cncNailingNode); 
            #endregion

            // Runs after every node is added, as in the part builder.
            TreeNodes.ForEachExt(x => x.SetVerticalListViewItems());

            // Besides the node flags used by the part builder, each inner or outer tab is shown
            // only while its sheathing side is visible.
            sheathingConfigVm.VisibilityChanged += (sender, args) =>
            {
                var visibilitySettings = args.VisibilitySettings;
                sheathingTabProvider.IsVisible = visibilitySettings.IsSheathingDimensionsVisible;
                sheathingDimensionNode.IsVisible = visibilitySettings.IsSheathingDimensionsVisible;
                
                layoutNode.IsVisible = visibilitySettings.IsSheathingLayoutVisible;
                // The inner and outer tabs of layout, division profile, mark and opening use the
                // sheathing side flags only, not their node's flag.
                layoutInnerTabProvider.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                layoutOuterTabProvider.IsVisible = visibilitySettings.IsOuterSheathingVisible;
                
                divisionProfileNode.IsVisible = visibilitySettings.IsDivisionProfileVisible;
                divisionProfileInnerTabProvider.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                divisionProfileOuterTabProvider.IsVisible = visibilitySettings.IsOuterSheathingVisible;
                
                markNode.IsVisible = visibilitySettings.IsMarkSettingsVisible;
                markInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                markOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible;
                
                additionalOpeningOffsets.IsVisible = visibilitySettings.IsOpeningVisible;
                offsetInner.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                offsetOuter.IsVisible = visibilitySettings.IsOuterSheathingVisible;
                
                lConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsLConnectionVisible;
                // Corner tabs need both their sheathing side and their corner flag. For example,
                // with inner sheathing visible, outer hidden, the L outer corner visible and the
                // inner corner hidden, only lOuterCornerInnerTab is left visible of the four L
                // tabs.
                lOuterCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible 
                                                && visibilitySettings.IsLConnectionOuterCornerVisible;
                lInnerCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible 
                                                && visibilitySettings.IsLConnectionInnerCornerVisible;
                lOuterCornerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible 
                                                && visibilitySettings.IsLConnectionOuterCornerVisible;
                lInnerCornerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible
                                                && visibilitySettings.IsLConnectionInnerCornerVisible;
                
                // The V node and tabs repeat the L rules.
                vConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsVConnectionVisible;
                vOuterCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible 
                                                && visibilitySettings.IsVConnectionOuterCornerVisible;
                vInnerCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible 
                                                && visibilitySettings.IsVConnectionInnerCornerVisible;
                vOuterCornerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible 
                                                && visibilitySettings.IsVConnectionOuterCornerVisible;
                vInnerConerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible 
                                                && visibilitySettings.IsVConnectionInnerCornerVisible;
                
                freeConnectionNode.IsVisible = visibilitySettings.IsEndConnectionVisible;
                // A start-end tab needs three conditions: isVisibleTreeOrTab, the start-end flag
                // and its sheathing side.
                freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsStartEndConnectionVisible 
                                                && visibilitySettings.IsInnerSheathingVisible;
                freeStartEndOuterTab.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsStartEndConnectionVisible 
                                                && visibilitySettings.IsOuterSheathingVisible;
                totallyFreeStartTabProvider.IsVisible = visibilitySettings.IsFreeStartConnectionVisible;
                totallyFreeEndTabProvider.IsVisible = visibilitySettings.IsFreeEndConnectionVisible;
                
                // The T node's only tab, connectionProvider, is not touched here, and neither is
                // the CNC node.
                tConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsTConnectionVisible;
            };
        }

        /// <summary>
        /// Asks every tab of every node to refresh its images from EffectiveConfigurationVm. It
        /// reads neither sender nor e, so any property change, or the direct call with nulls from
        /// InitTabs, refreshes all tabs. Tabs are matched by reflection on a method name, so any
        /// tab type with a suitable public RefreshTabImages method takes part.
        /// </summary>
        private void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The outer catch swallows failures while walking TreeNodes or a node's TabsProvider;
            // the refresh then simply stops.
            try
            {
                
                foreach (var node in this.TreeNodes)
                {
                    foreach (var tab in node.TabsProvider)
                    {
                        // Per-tab guard: a tab that fails is skipped and the loop goes on with the
                        // next one.
                        try
                        {
                            // GetMethod by name finds a public method; if the type has several
                            // overloads of that name it throws, and the catch below skips the tab.
                            MethodInfo mi = tab.GetType().GetMethod("RefreshTabImages");

                            // Tabs without such a method are left alone.
                            if (mi != null)
                            {
                            
                                // The method's parameter decides which configuration it takes.
                                var parameterType = mi.GetParameters()[0].ParameterType;
                                // A method without parameters makes the index above throw, which
                                // is caught below. Only an exact match with one of the two view
                                // model types is accepted; a base class or interface parameter
                                // type is not.
                                if (parameterType == typeof(PartConfigurationVM) || parameterType == typeof(SheathingConfigurationVM))
                                {
                                    // The same configuration is passed whatever the parameter type
                                    // is. If it does not fit the parameter, or the method takes
                                    // more than one argument, Invoke throws and the catch skips
                                    // that tab; with a PartConfigurationVM configuration, for
                                    // example, a tab whose method takes SheathingConfigurationVM
                                    // is skipped this way.
                                    mi.Invoke(tab, new object[] { this.EffectiveConfigurationVm });
                                }
                            }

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
        #endregion
    }
}

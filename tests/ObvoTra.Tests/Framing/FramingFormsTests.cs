using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using ObvoTra.Revit.FramingExtensions4D.Forms;
using ObvoTra.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.SelectionFilters;
using ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using ObvoTra.Wpf.Extensions.ObservableCollections;
using Xunit;

namespace ObvoTra.Tests.Framing
{
    /// <summary>
    /// The framing configuration trees, their tabs and the small dialogs' view models. The globals the
    /// trees read are put back to a wall host with the tree closed after each test.
    /// </summary>
    public class FramingFormsTests : IDisposable
    {
        public void Dispose()
        {
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.WallFrame;
            GLOBAL_SETTINGS.OPEN_ALL_TREE = false;
        }

        private static string Picture(TreeViewTabProviderBase tab) => tab.TabInnerImage.Split('\\').Last();

        private static T Tab<T>(SmartAssembliesTreeWindowVM vm) => vm.TreeNodes.SelectMany(x => x.TabsProvider).OfType<T>().Single();

        [Fact]
        public void SmartAssembliesTree_HasFourNodesWithTheirTabsAndPreviewsOfTheSettings()
        {
            var vm = new SmartAssembliesTreeWindowVM(new SmartAssembliesSettingsVM());

            Assert.Equal(new[] { "MainElementGeometry", "SmartDimensions", "DimPriority", "DimPriority" }, vm.TreeNodes.Select(x => x.Key));
            Assert.Equal(new[] { 6, 1, 1, 1 }, vm.TreeNodes.Select(x => x.TabsProvider.Count));
            Assert.Equal(new[] { "CommonDimensioningInView", "DimensioningRules", "NonStandartCuts", "StandartCuts", "Openings", "MESlitOnEquality" },
                vm.TreeNodes[0].TabsProvider.Cast<TreeViewTabProviderBase>().Select(x => x.TAG));
            Assert.Equal("Smart Dimensions", ((TreeViewTabProviderBase)vm.TreeNodes[1].TabsProvider[0]).DisplayName);
            // Front and sides are dimensioned at first, with no positioning rule and nothing joined.
            Assert.Equal("CommonDimensioningFS.png", Picture(Tab<CommonDimensioningInViewTabProvider>(vm)));
            Assert.Equal("OpeningsNSDC.png", Picture(Tab<OpeningsTabProvider>(vm)));
            Assert.Equal("NotePositioning.png", Picture(Tab<NotePositioningTabProvider>(vm)));
        }

        [Fact]
        public void SmartAssembliesTree_PreviewsFollowEachWatchedSetting()
        {
            var sas = new SmartAssembliesSettingsVM();
            var vm = new SmartAssembliesTreeWindowVM(sas);

            sas.PositioningRule = DimensionPositioningRules.NOs;
            sas.JoinOpeningsInOneLine = true;
            sas.CutIsOpeningIfBiggerThen = 5;
            Assert.Equal("OpeningsTLJDO.png", Picture(Tab<OpeningsTabProvider>(vm)));
            sas.CutIsOpeningIfBiggerThen = 4;
            Assert.Equal("OpeningsTLJDC.png", Picture(Tab<OpeningsTabProvider>(vm)));

            sas.JoinStandartCuts = true;
            sas.JoinStandartAndNonStandartCuts = true;
            Assert.Equal("StandartCutsTLJALL.png", Picture(Tab<StandartCutsTabProvider>(vm)));

            // Items of the main element's priorities, the split, the priorities and the notes.
            sas.MainElementPriorities.Priorities.Single(x => x.Position == DimensionElementsInViewPosition.Back).CreateDimensions = true;
            Assert.Equal("CommonDimensioningFSB.png", Picture(Tab<CommonDimensioningInViewTabProvider>(vm)));
            sas.MainElementSplitOnEquality.SplitDimensionsOnEquality = true;
            Assert.Equal("JointDimensionsJ.png", Picture(Tab<MeSlitOnEqualityTabProvider>(vm)));
            sas.DimesnionPrioritys.Priority.Single(x => x.Item == DimensionableItemType.Openings).IsSelected = true;
            Assert.EndsWith("\\DimensionPrioritySideOO.png", Tab<DimensionPriorityTabProvider>(vm).TabOutterImage);

            var notes = sas.DimesnionPrioritys.NotePositioningSettings;
            notes.NoteUnderlineTop = true;
            notes.JoinDimensionCorners = true;
            Assert.Equal("NotePositioningC.png", Picture(Tab<NotePositioningTabProvider>(vm)));
            notes.PutNoteUnderlines = true;
            notes.NoteUnderlineRight = true;
            Assert.Equal("NotePositioningTRC.png", Picture(Tab<NotePositioningTabProvider>(vm)));
        }

        [Fact]
        public void FrontSideBackRule_SideOrBackLocksFrontOn_BothOffUnlocksIt()
        {
            var sas = new SmartAssembliesSettingsVM();
            new SmartAssembliesTreeWindowVM(sas);
            var visibility = sas.VisibilityMainElement;

            visibility.Side = false;
            Assert.False(visibility.IsMainGeomentryFrontReadOnly);
            visibility.Front = false;
            visibility.Back = true;
            Assert.True(visibility.Front);
            Assert.True(visibility.IsMainGeomentryFrontReadOnly);
            visibility.Back = false;
            Assert.False(visibility.IsMainGeomentryFrontReadOnly);
            Assert.True(visibility.Front);
        }

        [Fact]
        public void PartTree_WallHost_TenNodesWithConnectionsShownAndCncHidden()
        {
            var cfg = new PartConfigurationVM { SplitSettings = new PartSplitSettings() };
            var vm = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(cfg);

            Assert.Equal(new[] { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "LOutterCornerInner", "LOutterCornerInner", "FConnection", "TConnection", "SheathingCncNailing" },
                vm.TreeNodes.Select(x => x.Key));
            Assert.Equal(new[] { 1, 2, 1, 1, 1, 2, 2, 3, 1, 1 }, vm.TreeNodes.Select(x => x.TabsProvider.Count));
            Assert.Equal(new[] { true, true, true, true, true, true, true, true, true, false }, vm.TreeNodes.Select(x => x.IsVisible));
            Assert.Equal("Part Dimensions", vm.TreeNodes[0].Caption);
            Assert.EndsWith("NonSheathingParts\\Images\\Tree\\paneling dimensions.png", vm.TreeNodes[0].ImageResourceName);
            // Opening the window gives the split tab split settings.
            Assert.NotNull(cfg.SplitSettings.SplitS);
            Assert.Same(cfg.SplitSettings, vm.TreeNodes[1].TabsProvider[1].Data);
            Assert.Same(cfg.CncNailingSettings, vm.TreeNodes[9].TabsProvider[0].Data);
            Assert.Equal(vm.TreeNodes[0].TabsProvider, vm.TreeNodes[0].VerticalListViewItems);
        }

        [Fact]
        public void PartTree_FloorHost_HidesCornerAndTConnectionsAndNoSettingRevealsThem()
        {
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.FloorFrame;
            var cfg = new PartConfigurationVM();
            var vm = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(cfg);

            Assert.Equal(new[] { true, true, true, true, true, false, false, true, false, false }, vm.TreeNodes.Select(x => x.IsVisible));
            Assert.False(((TreeViewTabProviderBase)vm.TreeNodes[7].TabsProvider[0]).IsVisible);
            Assert.EndsWith("ImagesFloorWood\\Tree\\floor paneling dimensions.png", vm.TreeNodes[0].ImageResourceName);

            cfg.VisibilitySettings.IsLConnectionVisible = false;
            cfg.VisibilitySettings.IsLConnectionVisible = true;
            Assert.False(vm.TreeNodes[5].IsVisible);
            Assert.True(vm.TreeNodes[0].IsVisible);
        }

        [Fact]
        public void PartTree_VisibilityChangeHidesNodesAndTabs()
        {
            var cfg = new PartConfigurationVM();
            var vm = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(cfg);

            cfg.VisibilitySettings.IsMarkSettingsVisible = false;
            cfg.VisibilitySettings.IsFreeEndConnectionVisible = false;

            Assert.False(vm.TreeNodes[3].IsVisible);
            Assert.True(vm.TreeNodes[2].IsVisible);
            var endTabs = vm.TreeNodes[7].TabsProvider.Cast<TreeViewTabProviderBase>().Select(x => x.IsVisible);
            Assert.Equal(new[] { true, true, false }, endTabs);
        }

        [Fact]
        public void SheathingTree_TenNodesWithInnerAndOuterTabs_HidingOuterSheathingHidesItsTabs()
        {
            var cfg = new SheathingConfigurationVM();
            var vm = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(cfg);

            Assert.Equal(new[] { 1, 2, 2, 2, 2, 4, 4, 4, 1, 1 }, vm.TreeNodes.Select(x => x.TabsProvider.Count));
            Assert.Same(cfg.SheatingLayoutSettings.OuterSheathing, vm.TreeNodes[1].TabsProvider[1].Data);
            Assert.Equal("Sheathing Layout", vm.TreeNodes[1].Caption);

            cfg.VisibilitySettings.IsOuterSheathingVisible = false;

            Assert.Equal(new[] { true, false }, vm.TreeNodes[1].TabsProvider.Cast<TreeViewTabProviderBase>().Select(x => x.IsVisible));
            // L tabs: outer corner inner, inner corner inner, outer corner outer, inner corner outer.
            Assert.Equal(new[] { true, true, false, false }, vm.TreeNodes[5].TabsProvider.Cast<TreeViewTabProviderBase>().Select(x => x.IsVisible));
            Assert.True(vm.TreeNodes[1].IsVisible);
        }

        /// <summary>
        /// The trimming node builder holds its TreeConfigMainWindow (WPF), so it is built, not run; this
        /// covers the tab builders it uses: the Add and Remove buttons hand their own tab to its actions.
        /// </summary>
        [Fact]
        public void TabBuilders_BuildTabsWhoseAddAndRemoveRunTheActionsWithTheTab()
        {
            var clicked = new List<string>();
            var builder = AddRemoveConfigurationTabBuilder.InitNew()
                .SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(t => clicked.Add("add " + t.TAG), true))
                .SetRemoveTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(t => clicked.Add("remove " + t.TAG), true))
                .SetTagName("SheetingTrimmingConfigTab");
            var item = new SheetingTrimmingConfig();
            var tab = builder.SetDataContext(item).Build();
            var second = builder.SetTagName("Second").Build();

            tab.AddTabCommand.Execute(null);
            second.RemoveTabCommand.Execute(null);

            Assert.Equal(new[] { "add SheetingTrimmingConfigTab", "remove Second" }, clicked);
            Assert.Same(item, tab.Data);
            Assert.Same(item, second.Data);
            Assert.EndsWith("SidingNailing_Tab_2D.png", tab.TabInnerImage);
            Assert.False(AddRemoveConfigurationTabBuilder.InitNew().Build().AddTabCommand.CanExecute(null));

            // The CNC tab builder overwrites the tab's own values, keeping its Data when given none.
            var cnc = new TreeConfigTabBuilder<CncNailingTab>().SetTagName("Cnc").SetDisplayName("Nailing").SetBaseImageName("Nail").Build();
            Assert.Equal(new[] { "Cnc", "Nailing", null }, new[] { cnc.TAG, cnc.DisplayName, cnc.GroupBoxDisplayName });
            Assert.EndsWith("\\CNC\\Nail_2D.png", cnc.TabInnerImage);
        }

        [Fact]
        public void TreeNodesInfo_WallShowsConnections_RoofHidesThemAndRenamesFraming()
        {
            var tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended>
            {
                new NameIRuleParameterProviderExtended("WallFraming"),
                new NameIRuleParameterProviderExtended("LConnection"),
                new NameIRuleParameterProviderExtended("DoorFraming"),
                new NameIRuleParameterProviderExtended("Ridge")
            };
            new TreeNodesInfoVM(FrameHostType.WallFrame).SetTo(tabs);
            Assert.Equal(new[] { "Wall Framing", "L Connection", "Door Framing", "Ridge Stud" }, tabs.Select(x => x.Name));
            Assert.All(tabs, x => Assert.True(x.IsVisible));
            Assert.EndsWith("Tree\\L_Connections.png", tabs[1].ImageResourceName);
            // A window stud without a picture of its own previews as the opening frame; a floor's gets its prefix.
            Assert.Equal("OpeningFrame", new TreeNodesInfoVM(FrameHostType.WallFrame).GetPreviewImage("WindowFraming", StudType.NoggingStud));
            Assert.Equal("FloorOpeningFrame", TreeNodesInfoVM.GetFloorInfo().GetPreviewImage("WindowFraming", StudType.NoggingStud));

            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.RoofFrame;
            var roof = new TreeNodesInfoVM(FrameHostType.RoofFrame);
            roof.SetTo(tabs);
            Assert.Equal(new[] { "Rafters and Plates", "L Connection", "Door Framing", "Ridge Beam" }, tabs.Select(x => x.Name));
            Assert.Equal(new[] { true, false, false, true }, tabs.Select(x => x.IsVisible));
            Assert.EndsWith("RoofFrame\\L_Connections.png", tabs[1].ImageResourceName);

            // With the whole tree open, visibility is left as it is.
            tabs[1].IsVisible = true;
            GLOBAL_SETTINGS.OPEN_ALL_TREE = true;
            roof.SetTo(tabs);
            Assert.True(tabs[1].IsVisible);
        }

        [Fact]
        public void TreeNodesInfo_SetTabNames_NamesProvidersByStudTypeAndNumbersNoggings()
        {
            var nogging = new NoggingInfoVM("Nogging", "Nogging group", StudType.NoggingStud, 2);
            var firstNogging = new NoggingInfoVM("Nogging", "Nogging group", StudType.NoggingStud, 0);
            var invalid = new NoggingBlockVm("Block", "Block group", StudType.INVALID, 1);
            var custom = new NoggingInfoVM("CustomDisplayName", "Own", StudType.KingStud, 0) { DisplayName = "Mine" };
            var skipped = new NoggingInfoVM("Nogging", "Group", StudType.KingStud, 0);
            var tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended>
            {
                new NameIRuleParameterProviderExtended("Nogging")
                {
                    RuleParamProvider = new ObservableCollectionEx<IRuleParameterExtendedProvider> { nogging, firstNogging, invalid, custom }
                },
                new NameIRuleParameterProviderExtended("DetailsOnStud")
                {
                    RuleParamProvider = new ObservableCollectionEx<IRuleParameterExtendedProvider> { skipped }
                }
            };

            new TreeNodesInfoVM(FrameHostType.WallFrame).SetTabNames(tabs, StructuralMaterialType.Wood);

            Assert.Equal("Nogging Stud III", nogging.DisplayName);
            Assert.Equal("Nogging Stud", firstNogging.DisplayName);
            Assert.Equal("Block group 2", invalid.DisplayName);
            Assert.Equal("Mine", custom.DisplayName);
            Assert.Null(skipped.DisplayName);
        }

        [Fact]
        public void GetValuePrompt_OkOnlyForANewUnreservedValidName()
        {
            var vm = new GetValueViewModel("Config A");
            var changes = 0;
            vm.OkCommand.CanExecuteChanged += (s, e) => changes++;

            Assert.False(vm.OkCommand.CanExecute(null));
            vm.Value = "Config B";
            Assert.True(vm.OkCommand.CanExecute(null));
            Assert.Equal(1, changes);

            vm.SetReservedValues(new[] { "Config B" });
            Assert.False(vm.OkCommand.CanExecute(null));
            foreach (var name in new[] { "Config:C", "", "CON", "Config C." })
            {
                vm.Value = name;
                Assert.False(vm.OkCommand.CanExecute(null));
            }
            vm.Value = "config b";
            Assert.True(vm.OkCommand.CanExecute(null));
        }

        [Fact]
        public void HostFilter_AdmitsSupportedHostsOnly()
        {
            var filter = new AvailableHostsFilter();

            Assert.True(filter.AllowElement(new Wall { Category = new Category(BuiltInCategory.OST_Walls) }));
            Assert.True(filter.AllowElement(new Element { Category = new Category(BuiltInCategory.OST_StructuralFraming) }));
            Assert.False(filter.AllowElement(new Element { Category = new Category(BuiltInCategory.OST_Doors) }));
            Assert.False(filter.AllowElement(new Element()));
            Assert.False(filter.AllowReference(null, null));
        }
    }
}

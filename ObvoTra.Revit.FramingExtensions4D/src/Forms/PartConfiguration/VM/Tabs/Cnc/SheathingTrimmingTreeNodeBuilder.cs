using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using System;
using System.Collections.Generic;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using System.Linq;
using System.Windows.Controls;
using ObvoTra.CommonControls.UI.TreeConfiguration;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using ObvoTra.Wpf.Extensions.ObservableCollections;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// Provides the ability to create tree nodes in part configuration tree for sheathing trimming configuration
    /// </summary>
    public class SheathingTrimmingTreeNodeBuilder
    {
        #region Members

        private TreeConfigMainWindow _mainView;
        private SheathingTrimmingConfiguration _config;
        private AddRemoveConfigurationTabBuilder _tabBuilder;
        private string _treeImagesBasePath;
        /// <summary>
        /// This field is static, so every builder instance shares it; a later
        /// UsingVisibilitySettings call replaces it for all nodes provided after that.
        /// </summary>
        private static AdvancedExportSettingsVisibility _visibilitySettings;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is private, so instances are created only through
        /// ForTreeConfigMainWindow.
        /// </summary>
        private SheathingTrimmingTreeNodeBuilder(TreeConfigMainWindow mainView)
        {
            _mainView = mainView;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Create configuration builder for the given TreeConfigMainWindow
        /// </summary>
        /// <param name="mainView">Treeconfigmainwindow for which configuration will be set</param>
        public static SheathingTrimmingTreeNodeBuilder ForTreeConfigMainWindow(TreeConfigMainWindow mainView)
        {
            return new SheathingTrimmingTreeNodeBuilder(mainView);
        }

        /// <summary>
        /// Sets the visibility settings for all advanced config tabs
        /// </summary>
        /// <param name="settings">Visibility settings</param>
        /// <returns>Current builder</returns>
        public SheathingTrimmingTreeNodeBuilder UsingVisibilitySettings(AdvancedExportSettingsVisibility settings)
        {
            _visibilitySettings = settings;

            return this;
        }
        /// <summary>
        /// Sets the path to image that will shortened as icon in treeviewtabitem 
        /// </summary>
        /// <param name="treeImagesBasePath">path to image that will be used as base of tab icon</param>
        /// <returns>Current builder</returns>
        public SheathingTrimmingTreeNodeBuilder SetTabImageBasePath(string treeImagesBasePath)
        {
            _treeImagesBasePath = treeImagesBasePath;

            return this;
        }

        /// <summary>
        /// Sets advanced configuration that will be used as datacontext for config tabs
        /// </summary>
        /// <param name="configuration">Configuration to use</param>
        /// <returns>Current builder</returns>
        public SheathingTrimmingTreeNodeBuilder ForConfiguration(SheathingTrimmingConfiguration configuration)
        {
            _config = configuration;

            return this;
        }
        /// <summary>
        /// Sets configuration that will create new sheathing trimming configuration tabs
        /// </summary>
        /// <param name="tabBuilder">Tab builder to use</param>
        /// <returns>Current builder</returns>
        public SheathingTrimmingTreeNodeBuilder UsingTabBuilder(AddRemoveConfigurationTabBuilder tabBuilder)
        {
            _tabBuilder = tabBuilder;

            return this;
        }
        /// <summary>
        /// Creates tree node provider for sheathing trimming configuration 
        /// </summary>
        /// <returns>Tree node provider for sheathing trimming tab</returns>
        public TreeViewNodeProvider Provide()
        {            
            // Requires ForConfiguration and UsingTabBuilder to have been called first, because
            // _config and _tabBuilder are dereferenced. The image name is appended directly to the
            // base path, so that path must end with its separator.
            var trimmingNode = new TreeViewNodeProvider(Ac.Mui.Localization.GetString("globalCaptionSheetingTrimmingConfig", "Sheathing Trimming"), new ObservableCollectionEx<ITreeViewTabProvider>(),
                "SheetingTrimmingConfig")
            {
                VisibilitySettings = _visibilitySettings,
                ImageResourceName = _treeImagesBasePath + "OpeningTrimmingTree.png"
            };
            // The node's Data is the node itself.
            trimmingNode.Data = trimmingNode;
            // One tab is created per existing config item, in list order.
            foreach (var configTabItem in _config.ConfigItems)
            {
                trimmingNode.TabsProvider.Add(CreateTab(configTabItem));
            }

            return trimmingNode;
        }
        private ITreeViewTabProvider CreateTab(SheetingTrimmingConfig configItem)
        {
            // Reuses the one shared tab builder and sets every value again for each call, so a tab
            // never picks up the previous tab's data context or image.
            var inst = _tabBuilder.SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(AddTab, true))
                 .SetRemoveTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(RemoveTab, true))
                 .SetTagName("SheetingTrimmingConfigTab")
                 .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionSheetingTrimming", "Sheathing Trimming"))
                 .SetTabInnerImage("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                                    "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\SheathingTrimming_Tab_2D.png")
                 .SetDataContext(configItem);

            return inst.Build();
        }
        /// <summary>
        /// Adds new sheathing tab to part config tree
        /// </summary>
        public void AddTab(TreeViewTabProviderWithAddRemove tabsProvider)
        {
            try
            {
                // Caps the list at 10 items; at the cap the add click does nothing.
                if (_config.ConfigItems.Count == 10)
                {
                    return;
                }
                // The new tab goes into the node the main view currently shows, which may not be
                // the node returned by Provide.
                var node = _mainView.NodeData as TreeViewNodeProvider;
                if (node == null)
                {
                    return;
                }
                // The new item starts from the config of the tab that was clicked. If Data is not
                // a SheetingTrimmingConfig or the copy is null, the method stops and nothing is
                // added.
                var configTabItem = ObjectCopier.CloneXML<SheetingTrimmingConfig>(tabsProvider.Data as SheetingTrimmingConfig);
                if (configTabItem == null)
                    return;
                // Gives the copy its own Uid so it is not taken for its source.
                configTabItem.Uid = Guid.NewGuid().ToString();
                configTabItem.ValidForLayers.InverseUtilizedLayers();
                // The config list and the tab list are extended together so each tab keeps a
                // matching item.
                _config.ConfigItems.Add(configTabItem);
                var newTab = CreateTab(configTabItem);
                node.TabsProvider.Add(newTab);
                // ItemsSource is reassigned before selecting, so the new tab is shown and selected
                // at once.
                _mainView.tc.ItemsSource = node.TabsProvider;
                _mainView.tc.SelectedItem = newTab;
            }
            catch { }
        }

        /// <summary>
        /// Removes currently selected sheathing tab from part config tree
        /// </summary>
        public void RemoveTab(TreeViewTabProviderWithAddRemove tabsProvider)
        {
            try
            {
                // At least one trimming item always remains, so removing the last tab is ignored.
                if (_config.ConfigItems.Count == 1)
                {
                    return;
                }
                var node = _mainView.NodeData as TreeViewNodeProvider;
                if (node == null)
                {
                    return;
                }

                // The item is removed by reference, using the object the tab holds as Data.
                _config.ConfigItems.Remove(tabsProvider.Data as SheetingTrimmingConfig);
                // The index is read before removal so the selection can move back one place. For
                // example, removing the tab at index 2 selects index 1, and removing index 0 keeps
                // index 0, which is then the tab that followed it.
                var index = node.TabsProvider.IndexOf(tabsProvider);
                node.TabsProvider.Remove(tabsProvider);
                _mainView.tc.ItemsSource = node.TabsProvider;
                _mainView.tc.SelectedIndex = index > 0 ? index - 1 : index;
            }
            catch { }
        }
        #endregion        
    }
}

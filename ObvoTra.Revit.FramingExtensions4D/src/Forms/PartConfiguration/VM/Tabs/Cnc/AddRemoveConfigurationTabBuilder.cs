using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// Generator of tabs that allows to add and remove similar configurations 
    /// </summary>
    public class AddRemoveConfigurationTabBuilder
    {
        #region Members

        private string _tagName;
        private string _displayName;
        /// <summary>
        /// Default icon, used for every built tab unless SetTabInnerImage is called.
        /// </summary>
        private string _tabInnerImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                                        "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\SidingNailing_Tab_2D.png";
        private bool _tabOutterImageVisible;
        private string _groupBoxDisplayName;
        private WeakAction<TreeViewTabProviderWithAddRemove> _addTabAction;
        private WeakAction<TreeViewTabProviderWithAddRemove> _removeTabAction;
        private object _dataContext;

        #endregion
        #region Public Methods

        /// <summary>
        /// Create new builder, that allows to construct tab item of configuration tree
        /// </summary>
        public static AddRemoveConfigurationTabBuilder InitNew()
        {
            // Each call returns a separate builder, so builders never share state.
            return new AddRemoveConfigurationTabBuilder();
        }

        /// <summary>
        /// Sets the name of tag that identifies tab
        /// </summary>
        /// <param name="tagName">Name of tag</param>
        /// <returns>Current builder</returns>
        public AddRemoveConfigurationTabBuilder SetTagName(string tagName)
        {
            _tagName = tagName;

            return this;
        }

        /// <summary>
        /// Sets the name of tab that will be displayed in the configuration tree
        /// </summary>
        /// <param name="displayName">Display name of the tab</param>
        /// <returns>Current builder</returns>
        public AddRemoveConfigurationTabBuilder SetDisplayName(string displayName)
        {
            _displayName = displayName;

            return this;
        }
        /// <summary>
        /// Sets the path to image that will be displayed as icon of the tab
        /// </summary>
        /// <param name="tabInnerImage">Icon of the tab</param>
        /// <returns>Current builder</returns>
        public AddRemoveConfigurationTabBuilder SetTabInnerImage(string tabInnerImage)
        {
            _tabInnerImage = tabInnerImage;

            return this;
        }
        /// <summary>
        /// Sets the action that will be invoked when user click "add new configuration" button
        /// </summary>
        /// <param name="action">Action</param>
        /// <returns>Current builder</returns>
        public AddRemoveConfigurationTabBuilder SetAddTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action)
        {
            _addTabAction = action;

            return this;
        }
        /// <summary>
        /// Sets the action that will be invoked when user click "remove configuration" button
        /// </summary>
        /// <param name="action">Action</param>
        /// <returns>Current builder</returns>
        public AddRemoveConfigurationTabBuilder SetRemoveTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action)
        {
            _removeTabAction = action;

            return this;
        }
        /// <summary>
        /// Sets the datacontext that will be assigned to the tab
        /// </summary>
        public AddRemoveConfigurationTabBuilder SetDataContext(object dataContext)
        {
            // Stored as object; callers read it back from the built tab's Data and cast it, so the
            // type passed here must match what they expect.
            _dataContext = dataContext;

            return this;
        }
        /// <summary>
        /// Creates instance of tab that will be provided to tree to construct tree of 3d part configuration
        /// </summary>
        /// <returns>Tab description object</returns>
        public TreeViewTabProviderWithAddRemove Build()
        {
            // Build reads the current fields and resets none, so one builder can produce several
            // tabs, and any setter not called again keeps its last value. The add and remove
            // actions go to the constructor. Data is assigned even when it is null, which differs
            // from TreeConfigTabBuilder.
            return new TreeViewTabProviderWithAddRemove(_addTabAction, _removeTabAction)
                {
                    TAG = _tagName,
                    DisplayName = _displayName,
                    TabInnerImage = _tabInnerImage,
                    TabOutterImageVisible = _tabOutterImageVisible,
                    GroupBoxDisplayName = _groupBoxDisplayName,
                    Data = _dataContext
                };
        }
        #endregion
    }
}

using System;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// Provider that allows to easy tab creation that is used in 3d part configuration tree
    /// </summary>
    /// <typeparam name="T">Type of tab to create</typeparam>
    public class TreeConfigTabBuilder<T> where T : MouseMoveChangeImageTabBase
    {
        #region Members

        private string _tagName;
        private string _displayName;
        private string _baseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component" +
                                        "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
        /// <summary>
        /// The default image name, used when SetBaseImageName is not called.
        /// </summary>
        private string _baseImageName = "CNC_Mark_Tab";
        private bool _tabOutterImageVisible;
        private string _groupBoxDisplayName;
        private object _dataContext;

        #endregion

        public TreeConfigTabBuilder()
        {
        }

        #region Public Methods

        /// <summary>
        /// Sets the name of tag that identifies tab
        /// </summary>
        /// <param name="tagName">Name of tag</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetTagName(string tagName)
        {
            _tagName = tagName;

            return this;
        }

        /// <summary>
        /// Sets the name of tab that will be displayed in the configuration tree
        /// </summary>
        /// <param name="displayName">Display name of the tab</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetDisplayName(string displayName)
        {
            _displayName = displayName;

            return this;
        }
        /// <summary>
        /// Sets the base of path to image that will be displayed as icon of the tab
        /// </summary>
        /// <param name="baseImagePath">Base icon path</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetBaseImagePath(string baseImagePath)
        {
            _baseImagePath = baseImagePath;

            return this;
        }
        /// <summary>
        /// Sets the base of icon file name of tab 
        /// </summary>
        /// <param name="baseImageName">Base icon name</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetBaseImageName(string baseImageName)
        {
            _baseImageName = baseImageName;

            return this;
        }
        /// <summary>
        /// Sets tab visibility
        /// </summary>
        /// <param name="tabOutterImageVisible">Visibility flag</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetTabOutterImageVisible(bool tabOutterImageVisible)
        {
            _tabOutterImageVisible = tabOutterImageVisible;

            return this;
        }
        /// <summary>
        /// Sets the display name of groupbox that will be displayed if this tab will be tab that displays options
        /// </summary>
        /// <param name="groupBoxDisplayName">Groupbox display name</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetGroupBoxDisplayName(string groupBoxDisplayName)
        {
            _groupBoxDisplayName = groupBoxDisplayName;

            return this;
        }
        /// <summary>
        /// Sets a datacontext that will be provided to vm during tab draw
        /// </summary>
        /// <param name="dataContext">Data for vm</param>
        /// <returns>Current builder</returns>
        public TreeConfigTabBuilder<T> SetDataContext(object dataContext)
        {
            // A null value is stored, but Build ignores it, so it cannot clear the Data of the
            // tab.
            _dataContext = dataContext;

            return this;
        }
        /// <summary>
        /// Creates instance of tab that will be provided to tree to construct tree of 3d part configuration
        /// </summary>
        /// <returns>Tab description object</returns>
        public T Build()
        {
            // T needs a public parameterless constructor, or Activator throws at this point. The
            // constructor of T runs first and may set its own TAG, captions and images. Every
            // assignment below then overwrites those, including with null when SetTagName or
            // SetDisplayName was never called.
            var inst = Activator.CreateInstance<T>();
            inst.TAG = _tagName;
            inst.DisplayName = _displayName;
            inst.BaseImagePath = _baseImagePath;
            inst.BaseImageName = _baseImageName;
            inst.TabOutterImageVisible = _tabOutterImageVisible;
            inst.GroupBoxDisplayName = _groupBoxDisplayName;
            // Called again after the builder has overwritten the path and name, so the images
            // follow the builder's values rather than the ones the constructor set.
            inst.SetDefaultImages();
            // Data is assigned only when a context was given, so any Data that the constructor of
            // T set is kept.
            if (_dataContext != null)
            {
                inst.Data = _dataContext;
            }

            return inst;
        }
        #endregion
    }
}

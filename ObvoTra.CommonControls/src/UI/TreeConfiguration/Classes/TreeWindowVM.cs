using ObvoTra.Repository.Configuration;
using ObvoTra.Wpf.Extensions.Base;
using ObvoTra.Wpf.Extensions.ObservableCollections;

namespace ObvoTra.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// View model of a configuration tree window: the configuration it edits and the tree's nodes.
    /// </summary>
    public class TreeWindowVM : BindableBase
    {
        public TreeWindowVM(object configuration)
        {
            Configuration = configuration;
        }

        public object Configuration { get; }

        public ObservableCollectionEx<TreeViewNodeProvider> TreeNodes { get; } = new ObservableCollectionEx<TreeViewNodeProvider>();

        /// <summary>
        /// Writes the configuration's file, when it keeps itself as XML.
        /// </summary>
        public virtual void SaveConfig()
        {
            (Configuration as IXmlConfiguration)?.Persist();
        }

        /// <summary>
        /// Without a repository to choose a new name, saving as saves the configuration.
        /// </summary>
        public virtual void SaveAsConfig() => SaveConfig();

        /// <summary>
        /// Without a repository to choose a new name, renaming saves the configuration.
        /// </summary>
        public virtual void RenameConfig() => SaveConfig();
    }
}

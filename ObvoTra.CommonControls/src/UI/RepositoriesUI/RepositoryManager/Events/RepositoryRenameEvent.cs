using Prism.Events;

namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.Events
{
    /// <summary>
    /// Published with a configuration that the user asks to be renamed.
    /// </summary>
    public class RepositoryRenameEvent<T> : PubSubEvent<T>
    {
    }
}

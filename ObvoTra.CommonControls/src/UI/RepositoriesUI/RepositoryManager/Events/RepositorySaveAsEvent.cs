using Prism.Events;

namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.Events
{
    /// <summary>
    /// Published with a configuration that the user asks to be saved under a new name.
    /// </summary>
    public class RepositorySaveAsEvent<T> : PubSubEvent<T>
    {
    }
}

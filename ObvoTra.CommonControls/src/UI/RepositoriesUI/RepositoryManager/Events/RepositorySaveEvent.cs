using Prism.Events;

namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.Events
{
    /// <summary>
    /// Published with a configuration that the user asks to be saved.
    /// </summary>
    public class RepositorySaveEvent<T> : PubSubEvent<T>
    {
    }
}

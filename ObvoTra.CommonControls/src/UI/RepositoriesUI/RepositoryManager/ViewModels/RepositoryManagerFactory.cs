using ObvoTra.Repository.Configuration;
using ObvoTra.Repository.Configuration.Interfaces;
using Prism.Events;

namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels
{
    public class RepositoryManagerFactory<T> where T : class, IXmlConfiguration, IConfiguration
    {
        /// <summary>
        /// A manager of the configurations in the folder; with an event aggregator, it saves what the
        /// configuration windows publish.
        /// </summary>
        public RepositoryManager<T> Create(string folder, IEventAggregator eventAggregator, IDefaultConfigFactory<T> defaultConfigFactory)
        {
            return new RepositoryManager<T>(folder, eventAggregator, defaultConfigFactory);
        }

        /// <summary>
        /// The configuration the user selected in the folder, or the placeholder when none is selected.
        /// </summary>
        public T GetCurrentConfig(string folder, IEventAggregator eventAggregator, IDefaultConfigFactory<T> defaultConfigFactory)
        {
            return Create(folder, eventAggregator, defaultConfigFactory).CurrentConfig;
        }
    }
}

using System;
using System.IO;
using System.Linq;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.Events;
using ObvoTra.Repository.Configuration;
using ObvoTra.Repository.Configuration.Interfaces;
using ObvoTra.Repository.Helpers;
using Prism.Events;

namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels
{
    /// <summary>
    /// The configurations stored as XML files in one folder, and which of them is the current one. The
    /// current configuration is remembered by its GUID in a file of the folder.
    /// </summary>
    public class RepositoryManager<T> where T : class, IXmlConfiguration, IConfiguration
    {
        public const string SelectConfigurationPlaceholder = "-- Select Configuration --";

        private const string CurrentConfigurationFileName = "CurrentConfiguration.txt";

        private readonly string _folder;
        private readonly IDefaultConfigFactory<T> _defaultConfigFactory;

        public RepositoryManager(string folder, IEventAggregator eventAggregator, IDefaultConfigFactory<T> defaultConfigFactory)
        {
            _folder = folder;
            _defaultConfigFactory = defaultConfigFactory;
            if (eventAggregator != null)
            {
                eventAggregator.GetEvent<RepositorySaveEvent<T>>().Subscribe(Save);
                eventAggregator.GetEvent<RepositorySaveAsEvent<T>>().Subscribe(SaveAs);
                eventAggregator.GetEvent<RepositoryRenameEvent<T>>().Subscribe(Rename);
            }
        }

        /// <summary>
        /// Asks the user for a configuration name, given the current one; null or blank cancels.
        /// </summary>
        public Func<string, string> RequestName { get; set; }

        /// <summary>
        /// The selected configuration read from its file, or the default configuration named as the
        /// placeholder when none is selected or its file is gone.
        /// </summary>
        public T CurrentConfig
        {
            get
            {
                string markerFile = Path.Combine(_folder, CurrentConfigurationFileName);
                string guid = File.Exists(markerFile) ? File.ReadAllText(markerFile).Trim() : null;
                T current = guid == null ? null : new SerializedTypeProvider(_folder).GetObjectsAndFileInfoFromPath<T>(true)
                    .Select(x => x.Item)
                    .FirstOrDefault(x => x.GUID == guid);
                if (current == null)
                {
                    current = _defaultConfigFactory.CreateDefault();
                    current.ConfigurationName = SelectConfigurationPlaceholder;
                }
                return current;
            }
        }

        public void SetCurrent(T configuration)
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, CurrentConfigurationFileName), configuration.GUID);
        }

        private void Save(T configuration)
        {
            configuration.Persist(configuration.ConfigurationName);
            SetCurrent(configuration);
        }

        /// <summary>
        /// Saves the configuration as a new one under the name the user gives; the old file stays.
        /// </summary>
        private void SaveAs(T configuration)
        {
            string name = RequestName?.Invoke(configuration.ConfigurationName);
            if (!string.IsNullOrWhiteSpace(name))
            {
                configuration.GUID = Guid.NewGuid().ToString();
                configuration.ConfigurationName = name;
                Save(configuration);
            }
        }

        /// <summary>
        /// Saves the configuration under the name the user gives, in place of its old file.
        /// </summary>
        private void Rename(T configuration)
        {
            string name = RequestName?.Invoke(configuration.ConfigurationName);
            if (!string.IsNullOrWhiteSpace(name))
            {
                foreach (var stored in new SerializedTypeProvider(_folder).GetObjectsAndFileInfoFromPath<T>(true).Where(x => x.Item.GUID == configuration.GUID))
                {
                    stored.FileInformation.Delete();
                }
                configuration.ConfigurationName = name;
                Save(configuration);
            }
        }
    }
}

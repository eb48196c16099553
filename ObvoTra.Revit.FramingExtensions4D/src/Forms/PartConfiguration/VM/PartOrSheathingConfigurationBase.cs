using System;
using System.IO;
using ObvoTra.Repository.Configuration;
using ObvoTra.Utilities.AppDomainUtils;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A part or sheathing configuration: its name, which of its pages are shown, and its XML file in its
    /// folder of the data folder. A change of the visibility settings raises VisibilityChanged.
    /// </summary>
    public abstract class PartOrSheathingConfigurationBase : BindableBase, IXmlConfiguration
    {
        private ConfigurationVisibilitySettings _visibilitySettings;

        protected PartOrSheathingConfigurationBase()
        {
            VisibilitySettings = new ConfigurationVisibilitySettings();
        }

        public string ConfigurationName { get; set; } = "Default Configuration";

        public ConfigurationVisibilitySettings VisibilitySettings
        {
            get => _visibilitySettings;
            set
            {
                if (_visibilitySettings != null)
                {
                    _visibilitySettings.PropertyChanged -= VisibilitySettings_PropertyChanged;
                }
                _visibilitySettings = value;
                if (_visibilitySettings != null)
                {
                    _visibilitySettings.PropertyChanged += VisibilitySettings_PropertyChanged;
                }
                RaiseVisibilityChanged();
            }
        }

        public event EventHandler<VisibilityChangedEventArgs> VisibilityChanged;

        /// <summary>
        /// Name of this kind's folder in the data folder.
        /// </summary>
        protected abstract string FolderName { get; }

        /// <summary>
        /// Folder of this kind's configuration files.
        /// </summary>
        public string GetFolderPath() => Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), FolderName);

        /// <summary>
        /// Writes the configuration to "&lt;name&gt;.xml" in its folder, under its own name when none is given.
        /// </summary>
        public void Persist(string name = "")
        {
            Directory.CreateDirectory(GetFolderPath());
            ApplicationData.SerializeXmlWithPath(this, Path.Combine(GetFolderPath(), (string.IsNullOrWhiteSpace(name) ? ConfigurationName : name) + ".xml"));
        }

        private void VisibilitySettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => RaiseVisibilityChanged();

        private void RaiseVisibilityChanged()
        {
            if (_visibilitySettings != null)
            {
                VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(_visibilitySettings));
            }
        }
    }

    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(ConfigurationVisibilitySettings visibilitySettings)
        {
            VisibilitySettings = visibilitySettings;
        }

        public ConfigurationVisibilitySettings VisibilitySettings { get; }
    }
}

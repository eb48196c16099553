using System.IO;
using System.Windows.Forms;
using ObvoTra.CommonControls.Services;
using ObvoTra.Repository.Repositories;

namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryPath.View
{
    /// <summary>
    /// Lets the user choose where a repository's files are stored; the chosen folder becomes the active location.
    /// </summary>
    public class ConfigurePathsShower
    {
        private string _helpUrl;
        private string _header;
        private string _personalPath;
        private AccessType _accessType;

        public ConfigurePathsShower SetHelpUrl(string helpUrl)
        {
            _helpUrl = helpUrl;
            return this;
        }

        public ConfigurePathsShower SetMainOuterGroupBoxHeader(string header)
        {
            _header = header;
            return this;
        }

        public ConfigurePathsShower SetInitialPersonalPath(string personalPath)
        {
            _personalPath = personalPath;
            return this;
        }

        public ConfigurePathsShower SetAccessMode(AccessType accessType)
        {
            _accessType = accessType;
            return this;
        }

        /// <summary>
        /// True when a folder was chosen (and, for write access, created), false when the user cancelled.
        /// </summary>
        public bool? ShowDialog()
        {
            var controller = ConfigurePathsController.Create().SetInitialPersonalPath(_personalPath);
            using (var dialog = new FolderBrowserDialog
            {
                Description = string.IsNullOrEmpty(_helpUrl) ? _header : _header + "\n" + _helpUrl,
                SelectedPath = controller.GetActiveLocation(),
                ShowNewFolderButton = _accessType == AccessType.Write
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                if (_accessType == AccessType.Write)
                {
                    Directory.CreateDirectory(dialog.SelectedPath);
                }
                controller.SetActiveLocation(dialog.SelectedPath);
                return true;
            }
        }
    }
}

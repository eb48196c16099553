using System.IO;

namespace ObvoTra.Repository.Repositories
{
    /// <summary>
    /// Where a repository's files are stored: the personal folder, unless another location was chosen for
    /// it. The choice is kept in a file in the personal folder.
    /// </summary>
    public class ConfigurePathsController
    {
        private const string ActiveLocationFileName = "ActiveLocation.txt";

        private string _personalPath;

        public static ConfigurePathsController Create() => new ConfigurePathsController();

        public ConfigurePathsController SetInitialPersonalPath(string personalPath)
        {
            _personalPath = personalPath;
            return this;
        }

        /// <summary>
        /// The chosen location, or the personal folder when none was chosen.
        /// </summary>
        public string GetActiveLocation()
        {
            string file = Path.Combine(_personalPath, ActiveLocationFileName);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : _personalPath;
        }

        /// <summary>
        /// Makes the location the active one.
        /// </summary>
        public void SetActiveLocation(string location)
        {
            Directory.CreateDirectory(_personalPath);
            File.WriteAllText(Path.Combine(_personalPath, ActiveLocationFileName), location);
        }
    }
}

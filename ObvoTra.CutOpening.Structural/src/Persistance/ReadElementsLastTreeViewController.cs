using System.IO;
using ObvoTra.CutOpening.Structural.Forms.Controllers;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.Structural.Persistance
{
    /// <summary>
    /// Keeps the reader's last tree layout in the data folder.
    /// </summary>
    public static class ReadElementsLastTreeViewController
    {
        private const string FileName = "ReadElementsTreeViewSettings.xml";

        /// <summary>
        /// The saved layout; by cutting element when none is saved.
        /// </summary>
        public static ReadElementsTreeViewSettings GetLastSettings()
        {
            return ApplicationData.DeserializeXml(typeof(ReadElementsTreeViewSettings), FileName) as ReadElementsTreeViewSettings
                   ?? new ReadElementsTreeViewSettings();
        }

        public static void SaveSettings(ReadElementsTreeViewSettings settings)
        {
            string folder = ApplicationData.GetApplicationDataAndToolFolder();
            Directory.CreateDirectory(folder);
            ApplicationData.SerializeXmlWithPath(settings, Path.Combine(folder, FileName));
        }
    }
}

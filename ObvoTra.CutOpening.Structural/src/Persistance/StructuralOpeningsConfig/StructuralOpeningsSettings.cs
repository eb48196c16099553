using System.IO;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig
{
    /// <summary>
    /// Repository of the structural openings settings: one XML file in the suite's data folder.
    /// </summary>
    public class StructuralOpeningsSettings
    {
        public const string FileName = "StructuralOpeningsSettings.xml";

        public static StructuralOpeningsSettings ConstructRepository()
        {
            return new StructuralOpeningsSettings();
        }

        /// <summary>
        /// The stored settings, or new ones when none are stored yet.
        /// </summary>
        public InsertOpeningsSettings Read()
        {
            return ApplicationData.DeserializeXml(typeof(InsertOpeningsSettings), FileName) as InsertOpeningsSettings ?? new InsertOpeningsSettings();
        }

        public void Save(InsertOpeningsSettings settings)
        {
            string folder = ApplicationData.GetApplicationDataAndToolFolder();
            Directory.CreateDirectory(folder);
            ApplicationData.SerializeXmlWithPath(settings, Path.Combine(folder, FileName));
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.GlobalConstants;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies
{
    /// <summary>
    /// The opening families the user selected, one for rectangular and one for round openings, kept per
    /// unit system in the configurations folder. The families are the *.rfa files of the library's
    /// openings folder.
    /// </summary>
    public class SelectedOpeningFamilyNames
    {
        public string RectangularFamilyName { get; set; }
        public string RoundFamilyName { get; set; }

        /// <summary>
        /// The families of the library, by name.
        /// </summary>
        [XmlIgnore]
        public List<string> AvailableFamilies { get; private set; } = new List<string>();

        [XmlIgnore]
        public string FamiliesFolder { get; private set; }

        [XmlIgnore]
        public string ConfigFilePath { get; private set; }

        /// <summary>
        /// The selection saved for the unit system in the folder; an empty one when none is saved.
        /// </summary>
        public static SelectedOpeningFamilyNames OpenConfig(string configFolder, DisplayUnit unitSystem)
        {
            string path = Path.Combine(configFolder, string.Format(GlobalParametersOpenings.FileSelectedOpeningFamilyNames, unitSystem));
            var config = ApplicationData.DeserializeXmlFromPath(typeof(SelectedOpeningFamilyNames), path, false) as SelectedOpeningFamilyNames
                         ?? new SelectedOpeningFamilyNames();
            config.ConfigFilePath = path;
            return config;
        }

        /// <summary>
        /// Reads the library's opening families; a selected family the library lacks is replaced by the
        /// first one whose name tells its shape ("Round"), or else the first. False when the library has none.
        /// </summary>
        public bool ExtractAvailableFamiliesAndCheckSelected(string libraryLocation)
        {
            FamiliesFolder = Path.Combine(libraryLocation ?? "", GlobalParametersOpenings.FolderNameOpeningFamilies);
            AvailableFamilies = Directory.Exists(FamiliesFolder)
                ? Directory.GetFiles(FamiliesFolder, "*.rfa").Select(Path.GetFileNameWithoutExtension).OrderBy(x => x).ToList()
                : new List<string>();
            if (AvailableFamilies.Count == 0)
            {
                return false;
            }
            if (!AvailableFamilies.Contains(RectangularFamilyName))
            {
                RectangularFamilyName = AvailableFamilies.FirstOrDefault(x => !x.Contains("Round")) ?? AvailableFamilies[0];
            }
            if (!AvailableFamilies.Contains(RoundFamilyName))
            {
                RoundFamilyName = AvailableFamilies.FirstOrDefault(x => x.Contains("Round")) ?? AvailableFamilies[0];
            }
            return true;
        }

        /// <summary>
        /// Makes the selected families the ones openings are made of.
        /// </summary>
        public void AssignGlobalConstants()
        {
            Constants.RectangularOpeningFamilyPath = Path.Combine(FamiliesFolder, RectangularFamilyName + ".rfa");
            Constants.RoundOpeningFamilyPath = Path.Combine(FamiliesFolder, RoundFamilyName + ".rfa");
        }

        public void SaveConfig()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            ApplicationData.SerializeXmlWithPath(this, ConfigFilePath);
        }
    }
}

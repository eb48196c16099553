using System.Text.RegularExpressions;
using Autodesk.Revit.DB.Structure;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    public static class StudTypeUtilities
    {
        /// <summary>
        /// Caption of the stud type: the text stored for the configuration type, else the one for the
        /// stud type alone, else its name in words ("HeaderStud" gives "Header Stud").
        /// </summary>
        public static string GetEnumName(StudType studType, ConfigurationType configurationType, StructuralMaterialType materialType, string tabTag)
        {
            var words = Regex.Replace(studType.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
            var general = FramingLocalizationUtils.GetString("enumStudType" + studType, words);
            return FramingLocalizationUtils.GetString("enumStudType" + studType + configurationType, general);
        }
    }
}

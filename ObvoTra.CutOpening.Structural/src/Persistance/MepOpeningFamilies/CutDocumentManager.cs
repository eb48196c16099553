using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.GlobalConstants;

namespace ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies
{
    public static class CutDocumentManager
    {
        /// <summary>
        /// Loads the selected opening families into the document in the open transaction, those not loaded
        /// yet. False when no family is selected or a family file cannot be loaded.
        /// </summary>
        public static bool LoadOpeningFamilies(Document doc)
        {
            foreach (string path in new[] { Constants.RectangularOpeningFamilyPath, Constants.RoundOpeningFamilyPath }.Distinct())
            {
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                string name = Path.GetFileNameWithoutExtension(path);
                bool loaded = new FilteredElementCollector(doc).OfClass(typeof(Family)).ToElements().Any(x => x.Name == name);
                if (!loaded && !doc.LoadFamily(path, out Family _))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

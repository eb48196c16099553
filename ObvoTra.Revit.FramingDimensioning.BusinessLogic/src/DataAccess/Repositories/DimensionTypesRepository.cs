using System.Linq;

using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>
    /// The dimension types of a document.
    /// </summary>
    public class DimensionTypesRepository
    {
        private readonly Document _doc;

        public DimensionTypesRepository(Document doc)
        {
            _doc = doc;
        }

        public DimensionType GetDimensionType(ElementId id)
        {
            return _doc.GetElement(id) as DimensionType;
        }

        /// <summary>
        /// The first dimension type of that name; null when the document has none.
        /// </summary>
        public DimensionType GetDimensionType(string name)
        {
            return new FilteredElementCollector(_doc).OfClass(typeof(DimensionType)).ToElements().OfType<DimensionType>().FirstOrDefault(x => x.Name == name);
        }
    }
}

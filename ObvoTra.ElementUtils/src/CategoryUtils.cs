using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils
{
    /// <summary>
    /// Categories of a set of elements.
    /// </summary>
    public static class CategoryUtils
    {
        /// <summary>
        /// Each category of the elements once; elements without a category add none.
        /// </summary>
        public static IEnumerable<Category> ExtractAvailableCategoriesFromElements(IList<Element> elements)
        {
            return elements.Where(e => e.Category != null).GroupBy(e => e.Category.Id).Select(g => g.First().Category).ToList();
        }
    }
}

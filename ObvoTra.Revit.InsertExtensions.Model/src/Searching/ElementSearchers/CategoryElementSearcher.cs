using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using ObvoTra.Revit.InsertExtensions.Model;

namespace ObvoTra.Revit.InsertExtensions.Searching.ElementSearchers
{
    /// <summary>
    /// Finds the other elements of the host's document in the rule's categories; they share the host's
    /// coordinates.
    /// </summary>
    public class CategoryElementSearcher : IElementSearcher
    {
        public IEnumerable<Tuple<Element, Transform>> Search(ElementHost elementHost, SDRule rule)
        {
            var categoryIds = rule.SearchedCategories.Select(x => (long)x).ToList();
            return new FilteredElementCollector(elementHost.Element.Document).OfClass(typeof(Element)).ToElements()
                .Where(x => x.Id != elementHost.Element.Id && x.Category != null && categoryIds.Contains(x.Category.Id.Value))
                .Select(x => Tuple.Create(x, Transform.Identity))
                .ToList();
        }
    }
}

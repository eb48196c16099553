using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.MepUtils
{
    /// <summary>
    /// Damper types: the duct accessory types of a document, and the shape of their connectors.
    /// </summary>
    public static class DamperUtils
    {
        public static IList<Element> GetDamperElementTypes(Document doc)
        {
            return new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_DuctAccessory).WhereElementIsElementType().ToElements();
        }

        /// <summary>
        /// The damper types by the profile shape of their family's connectors; a type whose family has no
        /// connector, or cannot be opened (in-place families), is left out.
        /// </summary>
        public static Dictionary<ConnectorProfileType, List<Element>> GroupDampersByShape(IList<Element> damperTypes)
        {
            var shapesByFamily = new Dictionary<Family, ConnectorProfileType?>();
            var groups = new Dictionary<ConnectorProfileType, List<Element>>();
            foreach (var damperType in damperTypes)
            {
                Family family = (damperType as FamilySymbol)?.Family;
                if (family == null)
                {
                    continue;
                }
                if (!shapesByFamily.TryGetValue(family, out var shape))
                {
                    shape = GetConnectorShape(damperType.Document, family);
                    shapesByFamily[family] = shape;
                }
                if (shape == null)
                {
                    continue;
                }
                if (!groups.TryGetValue(shape.Value, out var group))
                {
                    group = new List<Element>();
                    groups[shape.Value] = group;
                }
                group.Add(damperType);
            }
            return groups;
        }

        private static ConnectorProfileType? GetConnectorShape(Document doc, Family family)
        {
            Document familyDoc;
            try
            {
                familyDoc = doc.EditFamily(family);
            }
            catch (System.ArgumentException)
            {
                return null;
            }
            var connector = new FilteredElementCollector(familyDoc).OfClass(typeof(ConnectorElement)).ToElements().Cast<ConnectorElement>().FirstOrDefault();
            familyDoc.Close(false);
            return connector?.Shape;
        }
    }
}

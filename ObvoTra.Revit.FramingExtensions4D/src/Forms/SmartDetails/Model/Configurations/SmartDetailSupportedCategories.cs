using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    /// <summary>
    /// Categories of the hosts that smart details are placed on, per configuration type.
    /// </summary>
    public static class SmartDetailSupportedCategories
    {
        private static readonly Dictionary<SmartDetailsConfigurationType, HashSet<long>> SupportedCategories = new Dictionary<SmartDetailsConfigurationType, HashSet<long>>
        {
            {
                SmartDetailsConfigurationType.Details, new HashSet<long>
                {
                    (long)BuiltInCategory.OST_Walls,
                    (long)BuiltInCategory.OST_Floors,
                    (long)BuiltInCategory.OST_Roofs,
                    (long)BuiltInCategory.OST_StructuralFraming,
                    (long)BuiltInCategory.OST_StructuralColumns
                }
            }
        };

        /// <summary>
        /// True when the element's category can host details of the configuration type.
        /// </summary>
        public static bool IsCategorySupported(Element element, SmartDetailsConfigurationType configurationType)
        {
            return element?.Category != null
                   && SupportedCategories.TryGetValue(configurationType, out var categories)
                   && categories.Contains(element.Category.Id.Value);
        }
    }
}

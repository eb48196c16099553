/*
 * Limits Revit picking to elements whose category is supported for the chosen smart-detail
 * configuration type, and rejects picks of sub-element references.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.SelectionFilters {
    public class AvailableHostsFilter : ISelectionFilter {
        private readonly SmartDetailsConfigurationType _configType;

        /// <summary>
        /// With no argument, the filter checks categories against the Details configuration.
        /// </summary>
        public AvailableHostsFilter(SmartDetailsConfigurationType configType = SmartDetailsConfigurationType.Details) {
            _configType = configType;
        }
        
        public bool AllowElement(Element elem) {
            return SmartDetailSupportedCategories.IsCategorySupported(elem, _configType);
        }

        /// <summary>
        /// Returning false rejects every face, edge or point reference, so only whole elements
        /// pass.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position) => false;
    }
}

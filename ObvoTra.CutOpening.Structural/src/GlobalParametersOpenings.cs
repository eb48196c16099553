using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;

namespace ObvoTra.CutOpening.Structural
{
    public static partial class GlobalParametersOpenings
    {
        /// <summary>
        /// The settings category of a cutting element: ducts by their form, pipes by their system
        /// classification, cable trays, conduits and beams by their Revit category; Unknown for anything else.
        /// </summary>
        public static ElementCategory GetElementCategoryEnumByCutElement(CuttingElement cuttingElement, ElementForm elementForm)
        {
            var category = cuttingElement.oElement?.Category;
            switch (category == null ? 0 : (BuiltInCategory)category.Id.Value)
            {
                case BuiltInCategory.OST_DuctCurves:
                    return elementForm == ElementForm.Round ? ElementCategory.RoundDucts
                        : elementForm == ElementForm.Oval ? ElementCategory.OvalDucts : ElementCategory.RectangularDucts;
                case BuiltInCategory.OST_PipeCurves:
                    string system = cuttingElement.oElement.get_Parameter(BuiltInParameter.RBS_SYSTEM_CLASSIFICATION_PARAM).AsString() ?? "";
                    if (system.StartsWith("Fire Protection"))
                        return ElementCategory.PipesFireProtection;
                    if (system.StartsWith("Domestic"))
                        return ElementCategory.PipesPlumbing;
                    if (system == "Sanitary")
                        return ElementCategory.PipesSanitary;
                    if (system.StartsWith("Hydronic"))
                        return ElementCategory.PipesHydronic;
                    return ElementCategory.PipesOther;
                case BuiltInCategory.OST_CableTray:
                    return ElementCategory.CableTrays;
                case BuiltInCategory.OST_Conduit:
                    return ElementCategory.Conduits;
                case BuiltInCategory.OST_StructuralFraming:
                    return ElementCategory.Beams;
                default:
                    return ElementCategory.Unknown;
            }
        }
    }
}

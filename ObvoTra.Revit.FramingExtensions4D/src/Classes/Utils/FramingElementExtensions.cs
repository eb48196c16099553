using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    public static class FramingElementExtensions
    {
        /// <summary>
        /// Section width of a framing member: its type's "b"; 0 when it has none.
        /// </summary>
        public static double GetB(this Element element) => (element as FamilyInstance)?.Symbol?.LookupParameter("b")?.AsDouble() ?? 0.0;

        /// <summary>
        /// Section height of a framing member: its type's "h"; 0 when it has none.
        /// </summary>
        public static double GetH(this Element element) => (element as FamilyInstance)?.Symbol?.LookupParameter("h")?.AsDouble() ?? 0.0;
    }
}

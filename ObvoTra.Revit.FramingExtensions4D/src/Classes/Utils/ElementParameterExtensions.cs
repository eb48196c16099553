using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    public static class ElementParameterExtensions
    {
        /// <summary>
        /// Writes the text to the element's parameter of that name; false when it has none.
        /// </summary>
        public static bool SetParameterValue(this Element element, string name, string value)
        {
            var parameter = element.LookupParameter(name);
            return parameter != null && parameter.Set(value);
        }
    }
}

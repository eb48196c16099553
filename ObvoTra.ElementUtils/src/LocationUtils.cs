using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils
{
    public static class LocationUtils
    {
        /// <summary>
        /// The point of an element placed at a point (a family instance); null for other elements.
        /// </summary>
        public static XYZ GetLocationPointPoint(Element element)
        {
            return (element?.Location as LocationPoint)?.Point;
        }
    }
}

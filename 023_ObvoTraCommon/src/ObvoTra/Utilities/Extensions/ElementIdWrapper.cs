using Autodesk.Revit.DB;

namespace ObvoTra.Utilities.Extensions
{
    /// <summary>
    /// Holds an element id built from its numeric value.
    /// </summary>
    public class ElementIdWrapper
    {
        private readonly ElementId _id;

        private ElementIdWrapper(ElementId id)
        {
            _id = id;
        }

        public static ElementIdWrapper Create(long id) => new ElementIdWrapper(new ElementId(id));
    }
}

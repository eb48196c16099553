using Autodesk.Revit.DB;

namespace ObvoTra.Revit.InsertExtensions.Model
{
    /// <summary>
    /// The element that details are inserted on.
    /// </summary>
    public class ElementHost
    {
        public ElementHost(Element element)
        {
            Element = element;
        }

        public Element Element { get; }
    }
}

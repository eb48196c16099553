using Autodesk.Revit.DB;

namespace ObvoTra.ElementExtentions
{
    /// <summary>
    /// One grid row: the element in the model (null when it is not there), the object of the add-in's
    /// model that the row stands for, and the data the row belongs to (for openings, its element pair).
    /// </summary>
    public class ElementInfoCS
    {
        public Element Element { get; set; }
        public object InterferenceElement { get; set; }
        public object AdditionalData { get; set; }
    }
}

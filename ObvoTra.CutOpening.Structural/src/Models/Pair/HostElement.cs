using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace ObvoTra.CutOpening.Structural.Models.Pair
{
    /// <summary>
    /// The structural element (wall, floor, roof, beam...) that a cutting element runs through.
    /// </summary>
    public class HostElement
    {
        /// <summary>
        /// Id of the element in the document.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The element in the model; null when it is not found there.
        /// </summary>
        [XmlIgnore]
        public Element oElement { get; set; }

        /// <summary>
        /// The linked document the host is in; null for a host of the project itself.
        /// </summary>
        [XmlIgnore]
        public HostDocumentInfo DocInfo { get; set; }
    }
}

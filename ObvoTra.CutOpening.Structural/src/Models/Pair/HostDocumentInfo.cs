using Autodesk.Revit.DB;

namespace ObvoTra.CutOpening.Structural.Models.Pair
{
    /// <summary>
    /// The link instance a host is seen through, and the link's placement in the project.
    /// </summary>
    public class HostDocumentInfo
    {
        public Element LinkDocInst { get; set; }
        public Transform LinkTransform { get; set; }

        /// <summary>
        /// A point of the linked document in the project's coordinates.
        /// </summary>
        public XYZ OfPointInMainDocument(XYZ point)
        {
            return LinkTransform == null ? point : LinkTransform.OfPoint(point);
        }
    }
}

/*
 * Holds a mutable record of one Revit element's placement: its id, insertion point, host element,
 * facing and hand direction vectors, and a rotation value. It is filled by either constructor and
 * can be changed later through the properties.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.Extentions.Forms
{
    public class SelectedElementsInfo
    {
        private ElementId _id;
        private XYZ _insertionPoint;
        private Element _host;
        private XYZ _facingOrientation;
        private XYZ _handOrientation;
        private double _rotation;
        public XYZ HandOrientation { get => _handOrientation; set => _handOrientation = value; }
        public XYZ FacingOrientation { get => _facingOrientation; set => _facingOrientation = value; }
        public double Rotation { get => _rotation; set => _rotation = value; }
        public Element Host { get => _host; set => _host = value; }

        /// <summary>
        /// Sets only the id, point and host, so FacingOrientation and HandOrientation stay null and
        /// Rotation stays 0 until assigned.
        /// </summary>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
        }

        /// <summary>
        /// Sets every field; the argument order puts rotation before handOrientation.
        /// </summary>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host, XYZ facing, double rotation,XYZ handOrientation)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
            _facingOrientation = facing;
            _rotation = rotation;
            _handOrientation = handOrientation;
        }

        public XYZ InsertionPoint { get => _insertionPoint; set => _insertionPoint = value; }
        public ElementId Id { get => _id; set => _id = value; }
    }
}

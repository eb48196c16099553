/*
 * Holds a plane as a normal direction and an origin point, both Revit XYZ values, set by the
 * constructor and replaceable through the properties.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class PlannarFaceData
    {
        Transform _t;
        XYZ _normal;
        XYZ _origin;

        public XYZ Normal
        {
            get => _normal;
            set => _normal = value;
        }
        public XYZ Origin
        {
            get => _origin;
            set => _origin = value;
        }

        /// <summary>
        /// Stores both arguments as given, with no normalizing of the normal.
        /// </summary>
        public PlannarFaceData(
            XYZ normal,
            XYZ origin)
        {
            _normal = normal;
            _origin = origin;
        }
    }
}

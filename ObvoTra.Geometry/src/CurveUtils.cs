using Autodesk.Revit.DB;

namespace ObvoTra.Geometry
{
    public static class CurveUtils
    {
        /// <summary>
        /// 0 gives the start point, 1 the end point.
        /// </summary>
        public static XYZ GetEndPoint(Curve curve, int index) => curve.GetEndPoint(index);
    }
}

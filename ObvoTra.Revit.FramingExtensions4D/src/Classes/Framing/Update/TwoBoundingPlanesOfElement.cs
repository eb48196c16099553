/*
 * Pairs two plane records as Side1 and Side2, taken from the constructor in argument order; either
 * side can be replaced later through its property.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class TwoBoundingPlanesOfElement
    {
        PlannarFaceData _side1;
        PlannarFaceData _side2;

        public PlannarFaceData Side1
        {
            get => _side1;
            set => _side1 = value;
        }
        public PlannarFaceData Side2
        {
            get => _side2;
            set => _side2 = value;
        }

        /// <summary>
        /// Assigns through the property setters, so pfd1 becomes Side1 and pfd2 becomes Side2; null
        /// arguments are stored unchanged.
        /// </summary>
        public TwoBoundingPlanesOfElement(
            PlannarFaceData pfd1,
            PlannarFaceData pfd2)
        {
            this.Side1 = pfd1;
            this.Side2 = pfd2;
        }
    }
}

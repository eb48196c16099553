/*
 * Holds a Revit dimension and an independent tag together, so both can be passed around as one
 * value.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class DimensionAndTag
    {
        public Dimension Dimension {  get; set; }
        public IndependentTag Tag {  get; set; }

        /// <summary>
        /// Stores both references exactly as passed.
        /// </summary>
        public DimensionAndTag(Dimension dimension , IndependentTag tag)
        {
            Dimension = dimension;
            this.Tag = tag;
        }
    }
}

/*
 * Groups a ridge with its left and right profile segments, a ridge beam count and a ridge block.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges {
    public class RidgeGapInfo {
        // fields
        public Ridge Ridge;
        public ProfileSegment SegmentOnLeft;
        public ProfileSegment SegmentOnRight;
        /// <summary>
        /// Nothing here limits this value, so zero or negative counts are possible.
        /// </summary>
        public int CountOfRidgeBeams;
        public RidgeBlock RidgeBlock;
    }
}

using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>
    /// Directions of a frame.
    /// </summary>
    public class FrameVectors
    {
        /// <summary>
        /// Direction in which the host's layers follow each other, from the first to the last.
        /// </summary>
        public XYZ BottomToTop { get; }

        public FrameVectors(XYZ bottomToTop)
        {
            BottomToTop = bottomToTop;
        }
    }
}

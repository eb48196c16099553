using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>
    /// The element a frame is built on: the part that carries it directly and the wall the part comes from.
    /// </summary>
    public class FramingHost
    {
        public Part DirectFrameHost { get; }
        public Wall ParentHost { get; }
        public Document Document { get; }
        public FrameVectors Fv { get; }

        public FramingHost(Wall parentHost, Part directFrameHost)
        {
            ParentHost = parentHost;
            DirectFrameHost = directFrameHost;
            Document = parentHost.Document;
            // The wall's layers run from its exterior face inwards.
            Fv = new FrameVectors(parentHost.Orientation.Negate());
        }
    }
}

using Autodesk.Revit.DB;

namespace ObvoTra.CompoundStructureExtensions.Classes
{
    /// <summary>
    /// A layer of a host's compound structure, placed in the model: its index, width, material and a point on
    /// the face it starts at.
    /// </summary>
    public class CompoundStructureLayerInfo
    {
        public int Index { get; }
        public double Width { get; }
        public ElementId MaterialId { get; }
        public XYZ Origin { get; }

        public CompoundStructureLayerInfo(int index, double width, ElementId materialId, XYZ origin)
        {
            Index = index;
            Width = width;
            MaterialId = materialId;
            Origin = origin;
        }
    }
}

using Autodesk.Revit.DB.Structure;

namespace ObvoTra.Revit.FramingExtensions4D
{
    /// <summary>
    /// State of the framing tool that is running.
    /// </summary>
    public static class GLOBAL_STATE
    {
        /// <summary>
        /// Material of the running tool (wood, steel or concrete framing); the tool sets it when it starts.
        /// </summary>
        public static StructuralMaterialType CURRENT_STRUCTURAL_MATERIAL_TYPE = StructuralMaterialType.Wood;

        public static StructuralMaterialType GetCurrentStructuralMaterialType() => CURRENT_STRUCTURAL_MATERIAL_TYPE;
    }
}

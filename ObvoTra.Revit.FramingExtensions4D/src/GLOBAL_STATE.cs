using Autodesk.Revit.DB.Structure;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;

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

        /// <summary>
        /// Host that the running tool frames (wall, floor or roof); the tool sets it when it starts.
        /// </summary>
        public static FrameHostType FRAME_HOST_TYPE = FrameHostType.WallFrame;

        public static StructuralMaterialType GetCurrentStructuralMaterialType() => CURRENT_STRUCTURAL_MATERIAL_TYPE;

        /// <summary>
        /// The host's word for captions such as "Wall Framing".
        /// </summary>
        public static string GetFrameHostString()
        {
            switch (FRAME_HOST_TYPE)
            {
                case FrameHostType.WallFrame:
                    return FramingLocalizationUtils.GetString("globalCaptionWall", "Wall");
                case FrameHostType.RoofFrame:
                    return FramingLocalizationUtils.GetString("globalCaptionRoof", "Roof");
                default:
                    return FramingLocalizationUtils.GetString("globalCaptionFloor", "Floor");
            }
        }

        public static bool IsRoof() => FRAME_HOST_TYPE == FrameHostType.RoofFrame;

        public static bool IsSteelTool() => CURRENT_STRUCTURAL_MATERIAL_TYPE == StructuralMaterialType.Steel;

        public static bool IsConcreteTool() => CURRENT_STRUCTURAL_MATERIAL_TYPE == StructuralMaterialType.Concrete
                                              || CURRENT_STRUCTURAL_MATERIAL_TYPE == StructuralMaterialType.PrecastConcrete;
    }
}

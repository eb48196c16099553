/*
 * Defines three lists of Revit BuiltInCategory values, built once and shared through static
 * fields, that other code reads as category sets for filter settings. There are no methods, so any
 * filtering, merging or display happens in callers. The lists are plain List instances rather than
 * read-only collections, so whatever a caller adds, removes or reorders is seen by every later
 * reader in the same process. The categories appear in hand-written order, and a caller that shows
 * them directly keeps that order.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

/// <summary>
/// A static class cannot be instantiated, so the lists exist only as shared static state. Their
/// initializers run once, before the class's static fields are first used, and each collection
/// expression produces a new List&lt;BuiltInCategory&gt; holding exactly the listed entries in
/// order. Every enum member named here must exist in the referenced Revit API assembly for this
/// file to compile.
/// </summary>
public static class FilterParametersSettings
{
    /// <summary>
    /// Read as the set of categories for which the smart-tag duplicating behaviour named here is
    /// treated as unsupported. Several categories appear more than once, for example OST_Walls,
    /// OST_Floors and OST_Roofs. A Contains check returns the same answer whether a category is
    /// listed once or several times, but Count and any enumeration include every repeat. For
    /// example, looping over this list to fill a picker would show walls twice. The field is not
    /// readonly, so assigning a new list replaces it for all callers.
    /// </summary>
    public static List<BuiltInCategory> SmartTagsSystemUnsupportedDuplicatingFamilyCategories =
        [
            BuiltInCategory.OST_Walls,
            BuiltInCategory.OST_Floors,
            BuiltInCategory.OST_Roofs,
            BuiltInCategory.OST_Ceilings,
            BuiltInCategory.OST_DuctFitting,
            BuiltInCategory.OST_PipeFitting,
            BuiltInCategory.OST_Stairs,
            BuiltInCategory.OST_PipingSystem,
            BuiltInCategory.OST_HVAC_Zones,
            BuiltInCategory.OST_StructuralTruss,
            BuiltInCategory.OST_DuctSystem,
            BuiltInCategory.OST_PlaceHolderDucts,
            BuiltInCategory.OST_Topography,
            BuiltInCategory.OST_Toposolid,
            BuiltInCategory.OST_FlexDuctCurves,
            BuiltInCategory.OST_ConduitRun,
            BuiltInCategory.OST_CableTrayRun,
            BuiltInCategory.OST_PlaceHolderPipes,
            BuiltInCategory.OST_Cornices,
            BuiltInCategory.OST_StructuralFramingSystem,
            BuiltInCategory.OST_Sheets,
            BuiltInCategory.OST_SwitchSystem,
            BuiltInCategory.OST_DuctCurves,
            BuiltInCategory.OST_StructuralFraming,
            BuiltInCategory.OST_Walls,
            BuiltInCategory.OST_Parts,
            BuiltInCategory.OST_Windows,
            BuiltInCategory.OST_Doors,
            BuiltInCategory.OST_StructuralColumns,
            BuiltInCategory.OST_PipeCurves,
            BuiltInCategory.OST_CableTray,
            BuiltInCategory.OST_Conduit,
            BuiltInCategory.OST_DuctFitting,
            BuiltInCategory.OST_PipeFitting,
            BuiltInCategory.OST_ConduitFitting,
            BuiltInCategory.OST_CableTrayFitting,
            BuiltInCategory.OST_StructuralFoundation,
            BuiltInCategory.OST_Floors,
            BuiltInCategory.OST_Rooms,
            BuiltInCategory.OST_Assemblies,
            BuiltInCategory.OST_Stairs,
            BuiltInCategory.OST_Rebar,
            BuiltInCategory.OST_ElectricalFixtures,
            BuiltInCategory.OST_MechanicalEquipment,
            BuiltInCategory.OST_SpecialityEquipment,
            BuiltInCategory.OST_PipeAccessory,
            BuiltInCategory.OST_DuctTerminal,
            BuiltInCategory.OST_DuctAccessory,
            BuiltInCategory.OST_PlumbingFixtures,
            BuiltInCategory.OST_CurtainWallPanels,
            BuiltInCategory.OST_BridgePiers,
            BuiltInCategory.OST_FabricationHangers,
            BuiltInCategory.OST_Wire,
            BuiltInCategory.OST_ElectricalCircuit,
            BuiltInCategory.OST_PipeInsulations,
            BuiltInCategory.OST_AreaRein,
            BuiltInCategory.OST_DuctInsulations,
            BuiltInCategory.OST_PathRein,
            BuiltInCategory.OST_BridgeBearings,
            BuiltInCategory.OST_FabricAreas,
            BuiltInCategory.OST_Coupler,
            BuiltInCategory.OST_FabricationPipework,
            BuiltInCategory.OST_Areas,
            BuiltInCategory.OST_Roofs,
            BuiltInCategory.OST_FabricReinforcement,
            BuiltInCategory.OST_BridgeTowers,
            BuiltInCategory.OST_BridgeDecks,
            BuiltInCategory.OST_StairsRailing,
            BuiltInCategory.OST_DuctLinings,
            BuiltInCategory.OST_StructuralTendons,
            BuiltInCategory.OST_DetailComponents,
            BuiltInCategory.OST_MEPSpaces,
            BuiltInCategory.OST_CurtaSystem,
            BuiltInCategory.OST_Mass,
            BuiltInCategory.OST_FlexPipeCurves,
            BuiltInCategory.OST_FabricationContainment,
            BuiltInCategory.OST_FabricationDuctwork,
            BuiltInCategory.OST_CurtainWallMullions,
            BuiltInCategory.OST_Ramps,
        ];

    /// <summary>
    /// Holds the categories offered for multi-category rules. Many of its entries also appear in
    /// the unsupported-duplication list above, so a caller that needs categories which are both
    /// offered and supported has to check the two lists against each other. Nothing in this class
    /// combines or intersects them. The field is public, static and not readonly, so any code can
    /// replace the list or change its contents, and later readers see the change.
    /// </summary>
    public static List<BuiltInCategory> AvailableCategoriesForMultiCategoryRules =
        [
            BuiltInCategory.OST_StructConnections,
            BuiltInCategory.OST_Planting,
            BuiltInCategory.OST_DuctTerminal,
            BuiltInCategory.OST_CommunicationDevices,
            BuiltInCategory.OST_PlumbingFixtures,
            BuiltInCategory.OST_Sprinklers,
            BuiltInCategory.OST_LightingDevices,
            BuiltInCategory.OST_Parking,
            BuiltInCategory.OST_Site,
            BuiltInCategory.OST_DuctAccessory,
            BuiltInCategory.OST_TelephoneDevices,
            BuiltInCategory.OST_ElectricalFixtures,
            BuiltInCategory.OST_DataDevices,
            BuiltInCategory.OST_LightingFixtures,
            BuiltInCategory.OST_GenericModel,
            BuiltInCategory.OST_ElectricalEquipment,
            BuiltInCategory.OST_CurtainWallPanels,
            BuiltInCategory.OST_FireAlarmDevices,
            BuiltInCategory.OST_Roads,
            BuiltInCategory.OST_StructuralColumns,
            BuiltInCategory.OST_StructuralStiffener,
            BuiltInCategory.OST_Entourage,
            BuiltInCategory.OST_NurseCallDevices,
            BuiltInCategory.OST_SpecialityEquipment,
            BuiltInCategory.OST_PipeAccessory,
            BuiltInCategory.OST_StructuralFoundation,
            BuiltInCategory.OST_SecurityDevices,
            BuiltInCategory.OST_Casework,
            BuiltInCategory.OST_MechanicalEquipment,
            BuiltInCategory.OST_Furniture,
            BuiltInCategory.OST_BridgePiers,
            BuiltInCategory.OST_FabricationHangers,
            BuiltInCategory.OST_Ramps,
            BuiltInCategory.OST_CableTrayFitting,
            BuiltInCategory.OST_Mass,
            BuiltInCategory.OST_PipingSystem,
            BuiltInCategory.OST_FabricationContainment,
            BuiltInCategory.OST_Ceilings,
            BuiltInCategory.OST_FabricationDuctwork,
            BuiltInCategory.OST_BridgeFraming,
            BuiltInCategory.OST_ConduitFitting,
            BuiltInCategory.OST_Doors,
            BuiltInCategory.OST_CurtaSystem,
            BuiltInCategory.OST_DuctCurves,
            BuiltInCategory.OST_BridgeArches,
            BuiltInCategory.OST_Conduit,
            BuiltInCategory.OST_FlexPipeCurves,
            BuiltInCategory.OST_StructuralTruss,
            BuiltInCategory.OST_HVAC_Zones,
            BuiltInCategory.OST_DuctSystem,
            BuiltInCategory.OST_BridgeAbutments,
            BuiltInCategory.OST_PlaceHolderDucts,
            BuiltInCategory.OST_FurnitureSystems,
            BuiltInCategory.OST_Wire,
            BuiltInCategory.OST_PipeCurves,
            BuiltInCategory.OST_Topography,
            BuiltInCategory.OST_Toposolid,
            BuiltInCategory.OST_ElectricalCircuit,
            BuiltInCategory.OST_PipeInsulations,
            BuiltInCategory.OST_FlexDuctCurves,
            BuiltInCategory.OST_AreaRein,
            BuiltInCategory.OST_StructuralFraming,
            BuiltInCategory.OST_DuctInsulations,
            BuiltInCategory.OST_ConduitRun,
            BuiltInCategory.OST_Floors,
            BuiltInCategory.OST_Windows,
            BuiltInCategory.OST_PathRein,
            BuiltInCategory.OST_Parts,
            BuiltInCategory.OST_Columns,
            BuiltInCategory.OST_BridgeBearings,
            BuiltInCategory.OST_FabricAreas,
            BuiltInCategory.OST_BridgeCables,
            BuiltInCategory.OST_CurtainWallMullions,
            BuiltInCategory.OST_Walls,
            BuiltInCategory.OST_CableTrayRun,
            BuiltInCategory.OST_PipeFitting,
            BuiltInCategory.OST_PlaceHolderPipes,
            BuiltInCategory.OST_Coupler,
            BuiltInCategory.OST_CableTray,
            BuiltInCategory.OST_FabricationPipework,
            BuiltInCategory.OST_Areas,
            BuiltInCategory.OST_Roofs,
            BuiltInCategory.OST_FabricReinforcement,
            BuiltInCategory.OST_Rebar,
            BuiltInCategory.OST_Cornices,
            BuiltInCategory.OST_DuctFitting,
            BuiltInCategory.OST_BridgeTowers,
            BuiltInCategory.OST_BridgeDecks,
            BuiltInCategory.OST_StairsRailing,
            BuiltInCategory.OST_DuctLinings,
            BuiltInCategory.OST_StructuralFramingSystem,
            BuiltInCategory.OST_Sheets,
            BuiltInCategory.OST_StructuralTendons,
            BuiltInCategory.OST_SwitchSystem,
            BuiltInCategory.OST_Rooms,
            BuiltInCategory.OST_Stairs,
            BuiltInCategory.OST_DetailComponents,
            BuiltInCategory.OST_MEPSpaces,
        ];

    /// <summary>
    /// Holds extra categories kept apart from AvailableCategoriesForMultiCategoryRules and never
    /// merged into it here, so the base list does not contain them unless a caller appends this
    /// one. OST_Signage and OST_FoodServiceEquipment each appear twice, so appending this list
    /// without removing duplicates would show those two categories twice. Membership tests are not
    /// affected by the repeats. Referencing these enum members needs a Revit API assembly that
    /// defines them, and the whole file fails to compile against one that does not.
    /// </summary>
    public static List<BuiltInCategory> AvailableCategoriesForMultiCategoryRules2023Onwards =
       [
           BuiltInCategory.OST_FoodServiceEquipment,
           BuiltInCategory.OST_MedicalEquipment,
           BuiltInCategory.OST_TemporaryStructure,
           BuiltInCategory.OST_VerticalCirculation,
           BuiltInCategory.OST_AudioVisualDevices,
           BuiltInCategory.OST_Signage,
           BuiltInCategory.OST_PlumbingEquipment,
           BuiltInCategory.OST_FireProtection,
           BuiltInCategory.OST_MechanicalControlDevices,
           BuiltInCategory.OST_ExpansionJoints,
           BuiltInCategory.OST_Signage,
           BuiltInCategory.OST_FoodServiceEquipment,
       ];
}

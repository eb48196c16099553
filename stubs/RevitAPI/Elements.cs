// Stand-in for the Revit API (Autodesk.Revit.DB elements): Revit is a host program that cannot be had
// here. Elements carry their data as plain values; a Document holds them by id.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ElementId : IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id)
        {
            Value = id;
        }

        public long Value { get; }

        public bool Equals(ElementId other) => other is object && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public partial class Category
    {
        public Category(ElementId id, string name)
        {
            Id = id;
            Name = name;
        }

        public Category(BuiltInCategory category) : this(new ElementId((long)category), category.ToString())
        {
        }

        public ElementId Id { get; }
        public string Name { get; }
    }

    public partial class Element
    {
        private readonly Dictionary<BuiltInParameter, Parameter> _parameters = new Dictionary<BuiltInParameter, Parameter>();

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; internal set; }
        public Document Document { get; internal set; }
        public virtual string Name { get; set; } = "";
        public Category Category { get; set; }

        /// <summary>The element's parameter; the stand-in gives every element every parameter, empty until set.</summary>
        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            if (!_parameters.TryGetValue(parameterId, out var parameter))
            {
                parameter = new Parameter();
                _parameters[parameterId] = parameter;
            }
            return parameter;
        }
    }

    public partial class Parameter
    {
        private string _value;

        public string AsString() => _value;

        public bool Set(string value)
        {
            _value = value;
            return true;
        }
    }

    public enum BuiltInParameter
    {
        RBS_SYSTEM_CLASSIFICATION_PARAM = -1140325,
        ALL_MODEL_MARK = -1001203,
        RBS_CURVE_WIDTH_PARAM = -1114132,
        RBS_CURVE_HEIGHT_PARAM = -1114133,
        RBS_CURVE_DIAMETER_PARAM = -1114134,
        WALL_STRUCTURAL_SIGNIFICANT = -1001035,
        FLOOR_PARAM_IS_STRUCTURAL = -1001109
    }

    public enum BuiltInCategory
    {
        OST_DuctCurves = -2008000,
        OST_PipeCurves = -2008044,
        OST_CableTray = -2008130,
        OST_Conduit = -2008132,
        OST_StructuralFraming = -2001320,
        OST_StructuralColumns = -2001330,
        OST_Walls = -2000011,
        OST_Floors = -2000032,
        OST_AreaRein = -2100001,
        OST_Areas = -2100002,
        OST_Assemblies = -2100003,
        OST_AudioVisualDevices = -2100004,
        OST_BridgeAbutments = -2100005,
        OST_BridgeArches = -2100006,
        OST_BridgeBearings = -2100007,
        OST_BridgeCables = -2100008,
        OST_BridgeDecks = -2100009,
        OST_BridgeFraming = -2100010,
        OST_BridgePiers = -2100011,
        OST_BridgeTowers = -2100012,
        OST_CableTrayFitting = -2100013,
        OST_CableTrayRun = -2100014,
        OST_Casework = -2100015,
        OST_Ceilings = -2100016,
        OST_Columns = -2100017,
        OST_CommunicationDevices = -2100018,
        OST_ConduitFitting = -2100019,
        OST_ConduitRun = -2100020,
        OST_Cornices = -2100021,
        OST_Coupler = -2100022,
        OST_CurtaSystem = -2100023,
        OST_CurtainWallMullions = -2100024,
        OST_CurtainWallPanels = -2100025,
        OST_DataDevices = -2100026,
        OST_DetailComponents = -2100027,
        OST_Doors = -2100028,
        OST_DuctAccessory = -2100029,
        OST_DuctFitting = -2100030,
        OST_DuctInsulations = -2100031,
        OST_DuctLinings = -2100032,
        OST_DuctSystem = -2100033,
        OST_DuctTerminal = -2100034,
        OST_ElectricalCircuit = -2100035,
        OST_ElectricalEquipment = -2100036,
        OST_ElectricalFixtures = -2100037,
        OST_Entourage = -2100038,
        OST_ExpansionJoints = -2100039,
        OST_FabricAreas = -2100040,
        OST_FabricReinforcement = -2100041,
        OST_FabricationContainment = -2100042,
        OST_FabricationDuctwork = -2100043,
        OST_FabricationHangers = -2100044,
        OST_FabricationPipework = -2100045,
        OST_FireAlarmDevices = -2100046,
        OST_FireProtection = -2100047,
        OST_FlexDuctCurves = -2100048,
        OST_FlexPipeCurves = -2100049,
        OST_FoodServiceEquipment = -2100051,
        OST_Furniture = -2100052,
        OST_FurnitureSystems = -2100053,
        OST_GenericModel = -2100054,
        OST_HVAC_Zones = -2100055,
        OST_LightingDevices = -2100056,
        OST_LightingFixtures = -2100057,
        OST_MEPSpaces = -2100058,
        OST_Mass = -2100059,
        OST_MechanicalControlDevices = -2100060,
        OST_MechanicalEquipment = -2100061,
        OST_MedicalEquipment = -2100062,
        OST_NurseCallDevices = -2100063,
        OST_Parking = -2100064,
        OST_Parts = -2100065,
        OST_PathRein = -2100066,
        OST_PipeAccessory = -2100067,
        OST_PipeFitting = -2100068,
        OST_PipeInsulations = -2100069,
        OST_PipingSystem = -2100070,
        OST_PlaceHolderDucts = -2100071,
        OST_PlaceHolderPipes = -2100072,
        OST_Planting = -2100073,
        OST_PlumbingEquipment = -2100074,
        OST_PlumbingFixtures = -2100075,
        OST_Ramps = -2100076,
        OST_Rebar = -2100077,
        OST_Roads = -2100078,
        OST_Roofs = -2100079,
        OST_Rooms = -2100080,
        OST_SecurityDevices = -2100081,
        OST_Sheets = -2100082,
        OST_Signage = -2100083,
        OST_Site = -2100084,
        OST_SpecialityEquipment = -2100085,
        OST_Sprinklers = -2100086,
        OST_Stairs = -2100087,
        OST_StairsRailing = -2100088,
        OST_StructConnections = -2100089,
        OST_StructuralFoundation = -2100090,
        OST_StructuralFramingSystem = -2100091,
        OST_StructuralStiffener = -2100092,
        OST_StructuralTendons = -2100093,
        OST_StructuralTruss = -2100094,
        OST_SwitchSystem = -2100095,
        OST_TelephoneDevices = -2100096,
        OST_TemporaryStructure = -2100097,
        OST_Topography = -2100098,
        OST_Toposolid = -2100099,
        OST_VerticalCirculation = -2100100,
        OST_Windows = -2100102,
        OST_Wire = -2100103
    }

    public partial class ElementType : Element
    {
    }

    public partial class Material : Element
    {
    }

    public partial class FamilySymbol : ElementType
    {
    }

    public partial class Dimension : Element
    {
    }

    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer(ElementId materialId)
        {
            MaterialId = materialId;
        }

        public ElementId MaterialId { get; }
    }

    public partial class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> _layers;

        private CompoundStructure(IList<CompoundStructureLayer> layers)
        {
            _layers = new List<CompoundStructureLayer>(layers);
        }

        /// <summary>Layers from the exterior to the interior.</summary>
        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers) => new CompoundStructure(layers);

        public IList<CompoundStructureLayer> GetLayers() => new List<CompoundStructureLayer>(_layers);
    }

    public partial class HostObjAttributes : ElementType
    {
        private CompoundStructure _structure;

        public CompoundStructure GetCompoundStructure() => _structure;
        public void SetCompoundStructure(CompoundStructure structure) => _structure = structure;
    }

    public partial class WallType : HostObjAttributes
    {
    }

    public partial class Wall : Element
    {
        public WallType WallType { get; set; }
    }

    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId
    }

    [Flags]
    public enum TextAlignFlags
    {
        TEF_ALIGN_TOP = 0,
        TEF_ALIGN_LEFT = 0,
        TEF_ALIGN_BOTTOM = 1,
        TEF_ALIGN_CENTER = 2,
        TEF_ALIGN_RIGHT = 4,
        TEF_ALIGN_MIDDLE = 8
    }
}

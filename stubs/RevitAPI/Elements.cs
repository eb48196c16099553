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
        ALL_MODEL_MARK = -1001203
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
        OST_Floors = -2000032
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

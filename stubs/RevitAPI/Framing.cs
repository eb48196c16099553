// Stand-in for the Revit API (framing members, parts, host types, locations, picking filters, solid cuts
// and the structural material): Revit is a host program that cannot be had here. Elements carry their
// location, section and type as plain data; cuts between solids are kept per document in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator *(XYZ a, double value) => new XYZ(a.X * value, a.Y * value, a.Z * value);

        public XYZ Negate() => new XYZ(-X, -Y, -Z);
    }

    public partial class Line
    {
        /// <summary>Shortest distance from the point to the bound line.</summary>
        public double Distance(XYZ point)
        {
            XYZ start = GetEndPoint(0), along = GetEndPoint(1) - start;
            double t = Math.Max(0, Math.Min(1, (point - start).DotProduct(along) / along.DotProduct(along)));
            return point.DistanceTo(start + along * t);
        }
    }

    public partial class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    public partial class Element
    {
        private readonly Dictionary<string, Parameter> _namedParameters = new Dictionary<string, Parameter>();

        /// <summary>The element's box as plain data; the view is not looked at.</summary>
        public BoundingBoxXYZ BoundingBox { get; set; }

        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

        /// <summary>The element's parameter of that name, made when first set through <see cref="SetParameter"/>; null if none.</summary>
        public Parameter LookupParameter(string name) => _namedParameters.TryGetValue(name, out var parameter) ? parameter : null;

        /// <summary>For the host's part: gives the element a named parameter with a value.</summary>
        public void SetParameter(string name, double value)
        {
            var parameter = new Parameter();
            parameter.Set(value);
            _namedParameters[name] = parameter;
        }
    }

    public partial class Parameter
    {
        private double _double;

        public double AsDouble() => _double;

        public bool Set(double value)
        {
            _double = value;
            return true;
        }
    }

    public partial class ElementType
    {
        /// <summary>The type's preview as plain data; null when it has none.</summary>
        public System.Drawing.Bitmap PreviewImage { get; set; }

        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => PreviewImage == null ? null : new System.Drawing.Bitmap(PreviewImage, size);
    }

    public enum WallKind
    {
        Unknown = -1,
        Basic = 0,
        Curtain = 1,
        Stacked = 2
    }

    public partial class WallType
    {
        public WallKind Kind { get; set; } = WallKind.Basic;
    }

    public partial class Wall
    {
        /// <summary>The direction the wall's exterior faces.</summary>
        public XYZ Orientation { get; set; }
    }

    public partial class CompoundStructureLayer
    {
        public double Width { get; set; }
    }

    public partial class Family : Element
    {
        public bool IsInPlace { get; set; }
    }

    public partial class FamilySymbol
    {
        public Family Family { get; set; }
    }

    public partial class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get; set; }
    }

    public partial class Part : Element
    {
    }

    public partial class Document
    {
        private readonly HashSet<Tuple<long, long>> _cuts = new HashSet<Tuple<long, long>>();

        public Element GetElement(string uniqueId) => Elements.FirstOrDefault(e => e.UniqueId == uniqueId);

        /// <summary>The in-memory elements are always current; there is nothing to recompute.</summary>
        public void Regenerate()
        {
        }

        internal HashSet<Tuple<long, long>> Cuts => _cuts;
    }

    /// <summary>Cuts between two solids, kept per document as (cutting, cut) pairs.</summary>
    public static class SolidSolidCutUtils
    {
        public static void AddCutBetweenSolids(Document document, Element solidToBeCut, Element cuttingSolid)
        {
            if (solidToBeCut.Id == cuttingSolid.Id)
            {
                throw new ArgumentException("An element cannot cut itself.");
            }
            document.Cuts.Add(Tuple.Create(cuttingSolid.Id.Value, solidToBeCut.Id.Value));
        }

        public static void RemoveCutBetweenSolids(Document document, Element first, Element second)
        {
            document.Cuts.Remove(Tuple.Create(first.Id.Value, second.Id.Value));
            document.Cuts.Remove(Tuple.Create(second.Id.Value, first.Id.Value));
        }

        public static bool CutExistsBetweenElements(Element first, Element second, out bool firstCutsSecond)
        {
            firstCutsSecond = first.Document.Cuts.Contains(Tuple.Create(first.Id.Value, second.Id.Value));
            return firstCutsSecond || first.Document.Cuts.Contains(Tuple.Create(second.Id.Value, first.Id.Value));
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralMaterialType
    {
        Undefined = 0,
        Steel = 1,
        Concrete = 2,
        Wood = 3,
        Other = 4,
        PrecastConcrete = 5,
        Generic = 6,
        Aluminum = 7
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }
}

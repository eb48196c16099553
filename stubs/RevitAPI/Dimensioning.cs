// Stand-in for the Revit API (dimensions, dimension types, references, views, independent tags, element
// locations, transforms and the selection): Revit is a host program that cannot be had here. Plain
// in-memory data and real vector math, with the members the framing dimensioning code and its tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static XYZ Zero { get; } = new XYZ(0, 0, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public XYZ Add(XYZ source) => new XYZ(X + source.X, Y + source.Y, Z + source.Z);
        public XYZ Subtract(XYZ source) => new XYZ(X - source.X, Y - source.Y, Z - source.Z);
        public XYZ Multiply(double value) => new XYZ(X * value, Y * value, Z * value);
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
        public XYZ CrossProduct(XYZ source) => new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));

        /// <summary>The unit vector of this direction; a zero vector stays zero.</summary>
        public XYZ Normalize()
        {
            double length = GetLength();
            return length == 0 ? this : Multiply(1 / length);
        }
    }

    public partial class Curve
    {
        /// <summary>The element whose location this curve is, which its end references point at.</summary>
        internal Element Owner { get; set; }

        /// <summary>A reference to the curve's end of the element it locates; null for a free curve.</summary>
        public Reference GetEndPointReference(int index) => Owner == null ? null : new Reference(Owner) { GlobalPoint = GetEndPoint(index) };
    }

    public partial class Line
    {
        public XYZ Direction => GetEndPoint(1).Subtract(GetEndPoint(0)).Normalize();
    }

    public partial class Transform
    {
        private readonly XYZ _origin;

        private Transform(XYZ origin)
        {
            _origin = origin;
        }

        public static Transform Identity => new Transform(XYZ.Zero);

        public XYZ OfPoint(XYZ point) => point.Add(_origin);
    }

    public partial class Plane
    {
        private Plane(XYZ normal, XYZ origin)
        {
            Normal = normal.Normalize();
            Origin = origin;
        }

        public XYZ Normal { get; }
        public XYZ Origin { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane(normal, origin);
    }

    public partial class Location
    {
    }

    public partial class LocationCurve : Location
    {
        public LocationCurve(Curve curve)
        {
            Curve = curve;
        }

        public Curve Curve { get; }
    }

    public partial class Element
    {
        private Location _location;

        /// <summary>Setting a location curve makes its end references point at this element.</summary>
        public Location Location
        {
            get => _location;
            set
            {
                _location = value;
                if (value is LocationCurve locationCurve)
                {
                    locationCurve.Curve.Owner = this;
                }
            }
        }
    }

    public partial class Reference
    {
        public Reference(Element element)
        {
            ElementId = element.Id;
        }

        public ElementId ElementId { get; }

        /// <summary>The point referred to; null for a reference to the whole element.</summary>
        public XYZ GlobalPoint { get; internal set; }
    }

    public partial class ReferenceArray : IEnumerable
    {
        private readonly List<Reference> _references = new List<Reference>();

        public int Size => _references.Count;

        public void Append(Reference reference) => _references.Add(reference);

        public Reference get_Item(int index) => _references[index];

        public IEnumerator GetEnumerator() => _references.GetEnumerator();
    }

    public partial class View : Element
    {
        /// <summary>Points from the screen towards the viewer; a plan looks down.</summary>
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
    }

    public partial class DimensionType : ElementType
    {
    }

    public partial class Dimension
    {
        public Curve Curve { get; internal set; }
        public ReferenceArray References { get; internal set; }
        public DimensionType DimensionType { get; set; }
        public View View { get; internal set; }

        /// <summary>The distance between the first and last referred points along the dimension line.</summary>
        public double? Value
        {
            get
            {
                XYZ first = References.get_Item(0).GlobalPoint, last = References.get_Item(References.Size - 1).GlobalPoint;
                if (first == null || last == null)
                {
                    return null;
                }
                return Math.Abs(last.Subtract(first).DotProduct(((Line)Curve).Direction));
            }
        }
    }

    public partial class IndependentTag : Element
    {
    }

    public partial class Document
    {
        public Autodesk.Revit.Creation.Document Create => new Autodesk.Revit.Creation.Document(this);
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    /// <summary>Creates elements in its document.</summary>
    public partial class Document
    {
        private readonly Autodesk.Revit.DB.Document _document;

        internal Document(Autodesk.Revit.DB.Document document)
        {
            _document = document;
        }

        /// <summary>A dimension in the view along the line, between references (at least two).</summary>
        public Dimension NewDimension(View view, Line line, ReferenceArray references, DimensionType dimensionType)
        {
            if (references.Size < 2 || references.Cast<Reference>().Any(r => r == null))
            {
                throw new ArgumentException("The references are not geometrically aligned or are fewer than two.");
            }
            return _document.AddElement(new Dimension { View = view, Curve = line, References = references, DimensionType = dimensionType });
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    /// <summary>The elements selected in the document's window; the host's part sets them.</summary>
    public partial class Selection
    {
        private List<ElementId> _ids = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(_ids);

        public void SetElementIds(ICollection<ElementId> elementIds) => _ids = new List<ElementId>(elementIds);
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public partial class UIDocument
    {
        public Autodesk.Revit.UI.Selection.Selection Selection { get; } = new Autodesk.Revit.UI.Selection.Selection();

        public View ActiveView { get; set; }
    }
}

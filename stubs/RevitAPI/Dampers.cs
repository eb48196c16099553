// Stand-in for the Revit API (floor types, linked models, family documents with their connector elements and the
// connector shapes, collector filters by category and by types, the type of an element): Revit is a host program that
// cannot be had here. The host's part gives a link instance its linked document, a family its family document, and a
// wall its type.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Shape of a connector's profile.</summary>
    public enum ConnectorProfileType
    {
        Invalid = -1,
        Round = 0,
        Rectangular = 1,
        Oval = 2
    }

    public partial class FloorType : HostObjAttributes
    {
    }

    public partial class Wall
    {
        public override ElementId GetTypeId() => WallType?.Id ?? ElementId.InvalidElementId;
    }

    public partial class Element
    {
        /// <summary>The id of the element's type; invalid for an element without one.</summary>
        public virtual ElementId GetTypeId() => ElementId.InvalidElementId;
    }

    /// <summary>A linked model placed in the document; its document is null while the link is not loaded.</summary>
    public partial class RevitLinkInstance : Element
    {
        public RevitLinkInstance(Document linkDocument)
        {
            LinkDocument = linkDocument;
        }

        internal Document LinkDocument { get; }

        public Document GetLinkDocument() => LinkDocument;
    }

    /// <summary>A connector placed in a family document.</summary>
    public partial class ConnectorElement : Element
    {
        public ConnectorProfileType Shape { get; set; }
    }

    public partial class Family
    {
        /// <summary>The host's part: the family's own document, which EditFamily opens.</summary>
        public Document FamilyDocument { get; set; }
    }

    public partial class Document
    {
        /// <summary>Opens the family's document for reading or editing.</summary>
        public Document EditFamily(Family family)
        {
            if (family.FamilyDocument == null)
            {
                throw new ArgumentException("The family cannot be edited.");
            }
            return family.FamilyDocument;
        }

        /// <summary>Closes the document; the in-memory document stays as it is.</summary>
        public bool Close(bool saveModified) => true;
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            _elements = _elements.Where(e => e.Category != null && e.Category.Id.Value == (long)category).ToList();
            return this;
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            _elements = _elements.Where(e => e is ElementType).ToList();
            return this;
        }
    }
}

// Stand-in for the Revit API (family loading, family instances at a point, named parameters, element
// validity, point locations and the document's unit system): Revit is a host program that cannot be had
// here. A family file stands in as plain text: its first line names the family's BuiltInCategory, the
// next lines the parameters its instances carry; an empty file gives a generic model family without
// parameters. Instances are plain elements with their symbol, host, point and parameters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public enum DisplayUnit
    {
        METRIC,
        IMPERIAL
    }

    public partial class Document
    {
        public DisplayUnit DisplayUnitSystem { get; set; } = DisplayUnit.METRIC;

        /// <summary>Loads the family file: a family with one type named after the file. False when the file is missing
        /// or a family of that name is already in the document.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            string name = Path.GetFileNameWithoutExtension(filename);
            if (!File.Exists(filename) || Elements.OfType<Family>().Any(f => f.Name == name))
            {
                return false;
            }
            var lines = File.ReadAllLines(filename).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            family = AddElement(new Family
            {
                Name = name,
                FamilyCategory = new Category(lines.Count > 0 ? (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), lines[0]) : BuiltInCategory.OST_GenericModel),
                ParameterNames = lines.Skip(1).ToList()
            });
            AddElement(new FamilySymbol { Name = name, Family = family, Category = family.FamilyCategory });
            return true;
        }
    }

    public partial class Family
    {
        public Category FamilyCategory { get; set; }

        /// <summary>The parameters the family's instances carry.</summary>
        internal List<string> ParameterNames { get; set; } = new List<string>();
    }

    public partial class FamilySymbol
    {
        public string FamilyName => Family?.Name ?? "";

        public bool IsActive { get; private set; }

        public void Activate() => IsActive = true;
    }

    public partial class FamilyInstance
    {
        public Element Host { get; internal set; }
    }

    public partial class Element
    {
        /// <summary>False once the element is deleted from its document (or a rollback removed it).</summary>
        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;

        internal void AddNamedParameter(string name) => _namedParameters[name] = new Parameter();
    }

    public partial class LocationPoint : Location
    {
        public LocationPoint(XYZ point)
        {
            Point = point;
        }

        public XYZ Point { get; internal set; }
    }

    public partial class Location
    {
        /// <summary>Moves a point location by the vector; false for other locations.</summary>
        public bool Move(XYZ translation)
        {
            if (this is LocationPoint point)
            {
                point.Point = point.Point + translation;
                return true;
            }
            return false;
        }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        /// <summary>An instance of the (activated) symbol at the point, in the host, carrying its family's parameters.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType)
        {
            if (!symbol.IsActive)
            {
                throw new InvalidOperationException("The symbol is not active.");
            }
            var instance = _document.AddElement(new FamilyInstance { Symbol = symbol, Host = host, Category = symbol.Family.FamilyCategory, Name = symbol.Name, Location = new LocationPoint(location) });
            foreach (string name in symbol.Family.ParameterNames)
            {
                instance.AddNamedParameter(name);
            }
            return instance;
        }
    }
}

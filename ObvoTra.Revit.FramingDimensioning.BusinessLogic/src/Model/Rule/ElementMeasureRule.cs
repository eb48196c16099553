using System.Xml.Serialization;

using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// How an element is dimensioned: with which dimension type (named in the file, found in the
    /// document) and how far from the element the dimension line lies (feet).
    /// </summary>
    public class ElementMeasureRule
    {
        public string Name { get; set; }

        public string DimensionTypeName { get; set; }

        public double Offset { get; set; }

        [XmlIgnore]
        public DimensionType DimensionType { get; set; }
    }
}

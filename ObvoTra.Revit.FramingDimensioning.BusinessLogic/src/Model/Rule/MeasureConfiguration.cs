using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// A set of measure rules, stored as one XML file in the smart-dimensions configuration folder and
    /// named after it.
    /// </summary>
    public class MeasureConfiguration
    {
        [XmlIgnore]
        public string Name { get; set; }

        public List<ElementMeasureRule> Rules { get; set; } = new List<ElementMeasureRule>();
    }
}

using System;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.Models.CuttingElements
{
    /// <summary>
    /// The MEP element or beam that runs through a host and needs an opening; sizes are in feet.
    /// </summary>
    [XmlInclude(typeof(CombinedCuttingElement))]
    public class CuttingElement
    {
        public bool IsIFCElement { get; set; }

        /// <summary>
        /// Id of the element in the document.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The element in the model; null when it is not found there.
        /// </summary>
        [XmlIgnore]
        public Element oElement { get; set; }

        public ElementCategory ElementCategory { get; set; }

        /// <summary>
        /// The element's axis in the model.
        /// </summary>
        public LinePoints LocationLine { get; set; }

        /// <summary>
        /// The element's axis in the coordinates of its host's document, when the host is linked.
        /// </summary>
        public LinePoints LocationLineInHost { get; set; }
        public double InsulationThickness { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// The dimension that selects the size rules: for a rectangular element the one the priority names.
        /// </summary>
        public double GetDimension(DimensionPriority priority)
        {
            switch (priority)
            {
                case DimensionPriority.Minimum:
                    return Math.Min(Width, Height);
                case DimensionPriority.Width:
                    return Width;
                case DimensionPriority.Height:
                    return Height;
                default:
                    return Math.Max(Width, Height);
            }
        }
    }
}

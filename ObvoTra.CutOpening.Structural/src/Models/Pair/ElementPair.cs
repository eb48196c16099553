using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.DTOs;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.Models.Pair
{
    /// <summary>
    /// A clash of a cutting element with its host, and the opening made for it; sizes are in feet.
    /// </summary>
    public partial class ElementPair
    {
        public string PairGuid { get; set; } = Guid.NewGuid().ToString();
        public CuttingElement CuttingElement { get; set; } = new CuttingElement();
        public HostElement HostElement { get; set; } = new HostElement();

        /// <summary>
        /// Id of the opening instance in the document; 0 while there is none.
        /// </summary>
        public long OpeningId { get; set; }

        /// <summary>
        /// The opening instance in the model; null when there is none.
        /// </summary>
        [XmlIgnore]
        public Element oElement { get; set; }

        public ElementChangeType PairStateType { get; set; }
        public OpeningSizeType OpeningDimensionsType { get; set; }
        public ElementForm ElementForm { get; set; }

        /// <summary>
        /// The pairs joined into this one's opening.
        /// </summary>
        public List<ElementPair> SubElementPairs { get; set; } = new List<ElementPair>();

        public string MarkingValue { get; set; }
        public ElevationReference ElevationReference { get; set; }

        /// <summary>
        /// True when the cutting element passes through the whole host.
        /// </summary>
        public bool FullIntersect { get; set; }

        public double DepthOffset { get; set; }
        public double CutOffset { get; set; }
        public JoineryData JoinerySettings { get; set; }
        public string ProcessedByConfigName { get; set; }
        /// <summary>
        /// Where the opening is cut; a pair exported for the host's model is a backhost cutout.
        /// </summary>
        public OpeningType OpeningStatus { get; set; }

        /// <summary>
        /// What happened to the pair in this session (e.g. its opening was inserted again); not stored.
        /// </summary>
        [XmlIgnore]
        public ElementChangeType PairStateTypeInSession { get; set; }

        /// <summary>
        /// True when the opening no longer fits its cutting element and host in the model.
        /// </summary>
        [XmlIgnore]
        public bool UpdateRequiredForOpening { get; set; }

        /// <summary>
        /// True for the opening made by joining the openings of the sub-pairs.
        /// </summary>
        [XmlIgnore]
        public bool IsJoined => SubElementPairs != null && SubElementPairs.Count > 0;

        /// <summary>
        /// "Family : Type" of the opening's family type; null lets the selected opening family be used.
        /// </summary>
        public string FamilyAndType { get; set; }

        /// <summary>
        /// The opening's depth (feet).
        /// </summary>
        public double Depth { get; set; }

        /// <summary>
        /// Where the opening is placed: the middle of the cutting element's run through the host.
        /// </summary>
        public XYZPoint InsertedPoint { get; set; }

        public OpeningDimensions InsertedDimentions { get; set; } = new OpeningDimensions();

        /// <summary>
        /// The approval the opening carries, written to its approval parameter.
        /// </summary>
        public string ApprovalStatus { get; set; }

        public ExcludeCategory ExcludeCategory { get; set; }
        public ExcludeReason ExcludeReason { get; set; }
        public string ExcludeErrorMessage { get; set; }
    }
}

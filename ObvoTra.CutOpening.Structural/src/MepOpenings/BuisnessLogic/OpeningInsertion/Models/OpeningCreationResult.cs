using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models
{
    /// <summary>
    /// The opening instance made for a pair, with its shape and sizes.
    /// </summary>
    public class OpeningCreationResult
    {
        public Element Instance { get; set; }
        public OpeningDimensionsAndShape DimAndShape { get; set; } = new OpeningDimensionsAndShape();

        public bool IsValid() => Instance != null && Instance.IsValidObject;

        /// <summary>
        /// Gives the pair the instance as its opening, with its sizes.
        /// </summary>
        public void AssignToPair(ElementPair pair)
        {
            pair.oElement = Instance;
            pair.InsertedDimentions = new OpeningDimensions
            {
                HeightOrOuterDiameter = DimAndShape.H,
                WidthOrInnerDiameter = DimAndShape.W,
                DimOD = DimAndShape.Shape == OpeningShape.Rectangular ? 0 : DimAndShape.H,
                Depth = DimAndShape.Depth,
                PartialDepthCutout = DimAndShape.PartialDepthCutout
            };
            pair.Depth = DimAndShape.Depth;
        }
    }

    /// <summary>
    /// An opening's shape and sizes (feet).
    /// </summary>
    public class OpeningDimensionsAndShape
    {
        public OpeningShape Shape { get; set; }
        public double H { get; set; }
        public double W { get; set; }
        public double Depth { get; set; }
        public bool PartialDepthCutout { get; set; }
    }
}

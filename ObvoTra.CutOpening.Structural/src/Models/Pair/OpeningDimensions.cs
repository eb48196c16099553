namespace ObvoTra.CutOpening.Structural.Models.Pair
{
    /// <summary>
    /// The sizes (feet) an opening was made with; round openings have their diameter as height and width.
    /// </summary>
    public class OpeningDimensions
    {
        public double HeightOrOuterDiameter { get; set; }
        public double WidthOrInnerDiameter { get; set; }

        /// <summary>
        /// The outer diameter of a round or oval opening.
        /// </summary>
        public double DimOD { get; set; }

        public double Depth { get; set; }

        /// <summary>
        /// True when the opening does not go through the whole host.
        /// </summary>
        public bool PartialDepthCutout { get; set; }
    }
}

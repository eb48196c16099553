namespace ObvoTra.CutOpening.Structural.DTOs
{
    /// <summary>
    /// How a pair's opening joins nearby openings: the insulation and the distance (feet) within which
    /// they join, and whether they join by themselves.
    /// </summary>
    public class JoineryData
    {
        public JoineryData() { }

        public JoineryData(double insulation, double intersectionOffsetTollerance, bool autoJoin)
        {
            Insulation = insulation;
            IntersectionOffsetTollerance = intersectionOffsetTollerance;
            AutoJoin = autoJoin;
        }

        public double Insulation { get; set; }
        public double IntersectionOffsetTollerance { get; set; }
        public bool AutoJoin { get; set; }
    }
}

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// How openings of nearby elements join: the insulation, the distance (feet) within which they join,
    /// and whether they join by themselves.
    /// </summary>
    public class JoinOpeningsVM : DimensionRuleVM
    {
        private double _insulation;
        private double _intersectionOffsetFeet;
        private bool _autoJoin;

        public double Insulation
        {
            get => _insulation;
            set => SetProperty(ref _insulation, value);
        }

        public double IntersectionOffsetFeet
        {
            get => _intersectionOffsetFeet;
            set => SetProperty(ref _intersectionOffsetFeet, value);
        }

        public bool AutoJoin
        {
            get => _autoJoin;
            set => SetProperty(ref _autoJoin, value);
        }
    }
}

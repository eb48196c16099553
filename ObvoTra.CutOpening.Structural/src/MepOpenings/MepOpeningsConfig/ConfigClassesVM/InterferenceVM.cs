namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Whether an element must pass through the whole host to get an opening, and otherwise how deep
    /// (feet) the opening goes beyond the element.
    /// </summary>
    public class InterferenceVM : DimensionRuleVM
    {
        private bool _fullInterference;
        private double _depthOffset;

        public bool FullInterference
        {
            get => _fullInterference;
            set => SetProperty(ref _fullInterference, value);
        }

        public double DepthOffset
        {
            get => _depthOffset;
            set => SetProperty(ref _depthOffset, value);
        }
    }
}

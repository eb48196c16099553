namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The gap (feet) left around an element in its opening.
    /// </summary>
    public class OffsetVM : DimensionRuleVM
    {
        private double _offset;

        public double Offset
        {
            get => _offset;
            set => SetProperty(ref _offset, value);
        }
    }
}

using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes;
using ObvoTra.Wpf.Extensions.Base;
using Prism.Events;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>
    /// Settings of the smart assemblies (smart dimensioning of an assembly's main element): which views of
    /// it are dimensioned, the positioning rule, how cuts and openings are joined, the priorities of the
    /// dimensioned items and where notes go.
    /// </summary>
    public class SmartAssembliesSettingsVM : BindableBase
    {
        private DimensionPositioningRules _positioningRule = DimensionPositioningRules.NoRule;
        private bool _joinNonStandartCuts;
        private bool _joinStandartCuts;
        private bool _joinStandartAndNonStandartCuts;
        private bool _joinOpeningsInOneLine;
        private double _cutIsOpeningIfBiggerThen;

        /// <summary>
        /// Event aggregator of the window editing these settings.
        /// </summary>
        public IEventAggregator _eventAggregator;

        public MainElementPriorities MainElementPriorities { get; set; } = new MainElementPriorities();

        /// <summary>
        /// Which sides of the main element are shown.
        /// </summary>
        public VisibilityVM VisibilityMainElement { get; set; } = new VisibilityVM();

        public MainElementSplitOnEquality MainElementSplitOnEquality { get; set; } = new MainElementSplitOnEquality();

        public DimensionPrioritySettings DimesnionPrioritys { get; set; } = new DimensionPrioritySettings();

        public DimensionPositioningRules PositioningRule
        {
            get => _positioningRule;
            set => SetProperty(ref _positioningRule, value);
        }

        public bool JoinNonStandartCuts
        {
            get => _joinNonStandartCuts;
            set => SetProperty(ref _joinNonStandartCuts, value);
        }

        public bool JoinStandartCuts
        {
            get => _joinStandartCuts;
            set => SetProperty(ref _joinStandartCuts, value);
        }

        public bool JoinStandartAndNonStandartCuts
        {
            get => _joinStandartAndNonStandartCuts;
            set => SetProperty(ref _joinStandartAndNonStandartCuts, value);
        }

        public bool JoinOpeningsInOneLine
        {
            get => _joinOpeningsInOneLine;
            set => SetProperty(ref _joinOpeningsInOneLine, value);
        }

        /// <summary>
        /// A cut larger than this (in the project's length unit) is dimensioned as an opening.
        /// </summary>
        public double CutIsOpeningIfBiggerThen
        {
            get => _cutIsOpeningIfBiggerThen;
            set => SetProperty(ref _cutIsOpeningIfBiggerThen, value);
        }
    }
}

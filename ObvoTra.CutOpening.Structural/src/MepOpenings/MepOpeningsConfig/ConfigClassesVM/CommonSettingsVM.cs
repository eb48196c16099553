using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// Settings of one category of cutting elements: the openings' marks, the smallest element that gets
    /// an opening (feet), the dimension that selects the size rules, and the elevation reference.
    /// </summary>
    public class CommonSettingsVM : BindableBase
    {
        private string _markRectangle = "";
        private string _markRound = "";
        private bool _showNotificationCircle;
        private double _minimumDimension;
        private DimensionPriority _rectanleDimPriority;
        private ElevationReference _elevationReference;

        public CommonSettingsVM() { }

        public CommonSettingsVM(ElementCategory category)
        {
            Category = category;
        }

        public ElementCategory Category { get; set; }

        public string MarkRectangle
        {
            get => _markRectangle;
            set => SetProperty(ref _markRectangle, value);
        }

        public string MarkRound
        {
            get => _markRound;
            set => SetProperty(ref _markRound, value);
        }

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        public double MinimumDimension
        {
            get => _minimumDimension;
            set => SetProperty(ref _minimumDimension, value);
        }

        public DimensionPriority RectanleDimPriority
        {
            get => _rectanleDimPriority;
            set => SetProperty(ref _rectanleDimPriority, value);
        }

        public ElevationReference ElevationReference
        {
            get => _elevationReference;
            set => SetProperty(ref _elevationReference, value);
        }

        /// <summary>
        /// False when the cutting element is smaller than the smallest one that gets an opening.
        /// </summary>
        public bool CheckDimensions(ElementPair pair)
        {
            return pair.CuttingElement.GetDimension(RectanleDimPriority) >= MinimumDimension;
        }

        /// <summary>
        /// Marks the pair with the round or the rectangle mark by its form, and sets its elevation reference.
        /// </summary>
        public void AssignMarkingAndElevationParameters(ElementPair pair)
        {
            pair.MarkingValue = pair.ElementForm == ElementForm.Round ? MarkRound : MarkRectangle;
            pair.ElevationReference = ElevationReference;
        }
    }
}

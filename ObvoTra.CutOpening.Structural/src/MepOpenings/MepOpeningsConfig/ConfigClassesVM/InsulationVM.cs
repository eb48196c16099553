using System.Xml.Serialization;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The settings for elements with one insulation thickness (feet).
    /// </summary>
    public abstract class InsulationVM : BindableBase
    {
        private double _insulationThickness;
        private bool _showNotificationCircle;

        protected InsulationVM() { }

        protected InsulationVM(double insulationThickness)
        {
            _insulationThickness = insulationThickness;
        }

        public double InsulationThickness
        {
            get => _insulationThickness;
            set => SetProperty(ref _insulationThickness, value);
        }

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        /// <summary>
        /// The category whose settings <see cref="OffsetJoinInterferenceSettings"/> gives.
        /// </summary>
        [XmlIgnore]
        public ElementCategory ElementCat { get; set; }

        [XmlIgnore]
        public OffsetJoinInterferenceSettingsVM OffsetJoinInterferenceSettings => GetOffsetJoinInterferenceSettingsVM(ElementCat);

        /// <summary>
        /// The offset, join and interference rules for the element or opening category; null when this
        /// entry keeps none for it.
        /// </summary>
        public abstract OffsetJoinInterferenceSettingsVM GetOffsetJoinInterferenceSettingsVM(ElementCategory category);
    }
}

using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The offset, join and interference rules for one kind of element at one insulation thickness.
    /// </summary>
    public class OffsetJoinInterferenceSettingsVM : BindableBase
    {
        private bool _showNotificationCircle;

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        public OffsetsSettingsVM Offsets { get; set; } = new OffsetsSettingsVM();
        public JoinOpeningsSettingsVM JoinOpenings { get; set; } = new JoinOpeningsSettingsVM();
        public InterferenceSettingsVM Interference { get; set; } = new InterferenceSettingsVM();
    }
}

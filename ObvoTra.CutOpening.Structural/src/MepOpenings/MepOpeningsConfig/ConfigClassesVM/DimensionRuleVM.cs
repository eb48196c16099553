using System.Collections.Generic;
using System.Linq;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// A rule for cutting elements up to a dimension (feet). A flagged rule needs the user's attention,
    /// e.g. one added for an element that no rule covered.
    /// </summary>
    public abstract class DimensionRuleVM : BindableBase
    {
        private double _maximumDimension;
        private bool _showNotificationCircle;

        public double MaximumDimension
        {
            get => _maximumDimension;
            set => SetProperty(ref _maximumDimension, value);
        }

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        /// <summary>
        /// The rule with the smallest maximum that still covers the dimension; null when none does.
        /// </summary>
        public static T Find<T>(IEnumerable<T> rules, double dimension) where T : DimensionRuleVM
        {
            return rules?.Where(x => x.MaximumDimension >= dimension).OrderBy(x => x.MaximumDimension).FirstOrDefault();
        }
    }
}

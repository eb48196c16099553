using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// A list of size rules of one kind; flagged when one of them needs the user's attention.
    /// </summary>
    public abstract class DimensionRulesVM<T> : BindableBase where T : DimensionRuleVM, new()
    {
        private bool _showNotificationCircle;

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        /// <summary>
        /// The rule that covers the pair's cutting element. When none does and the action is AddMissing,
        /// a flagged rule for its dimension is added for the user to review; the pair still finds none.
        /// </summary>
        protected static T FindRule(List<T> rules, ElementPair pair, DimensionPriority priority, PerformAction action)
        {
            double dimension = pair.CuttingElement.GetDimension(priority);
            T rule = DimensionRuleVM.Find(rules, dimension);
            if (rule == null && action == PerformAction.AddMissing)
            {
                rules.Add(new T { MaximumDimension = dimension, ShowNotificationCircle = true });
            }
            return rule;
        }
    }
}

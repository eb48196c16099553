using ObvoTra.Wpf.Extensions.ObservableCollections;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    /// <summary>
    /// Rule parameters of an opening member shown on two tabs; a parameter whose value is a collection of
    /// providers holds the dependent members' parameters.
    /// </summary>
    public class DoubleTabOpeningRuleParameterProviderBase : IRuleParameterExtendedProvider
    {
        public DoubleTabOpeningRuleParameterProviderBase(string tag, string groupName, StudType studsType)
        {
            TAG = tag;
            GroupName = groupName;
            StudsType = studsType;
        }

        public string TAG { get; }
        public string GroupName { get; }
        public StudType StudsType { get; }
        public string DisplayName { get; set; }

        public ObservableCollectionEx<RuleParameter> RuleParameters { get; } = new ObservableCollectionEx<RuleParameter>();
    }

    /// <summary>
    /// One rule parameter and its value.
    /// </summary>
    public class RuleParameter
    {
        public RuleParameter(object valueObject)
        {
            ValueObject = valueObject;
        }

        public object ValueObject { get; set; }
    }
}

using ObvoTra.Wpf.Extensions.Base;
using ObvoTra.Wpf.Extensions.ObservableCollections;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    /// <summary>
    /// A tab of the framing configuration tree: its tag, caption, icon, whether it is shown, and its groups
    /// of rule parameters.
    /// </summary>
    public class NameIRuleParameterProviderExtended : BindableBase
    {
        private string _name;
        private string _imageResourceName;
        private bool _isVisible = true;

        public NameIRuleParameterProviderExtended(string tag)
        {
            TAG = tag;
        }

        public string TAG { get; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string ImageResourceName
        {
            get => _imageResourceName;
            set => SetProperty(ref _imageResourceName, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public ObservableCollectionEx<IRuleParameterExtendedProvider> RuleParamProvider { get; set; }
    }
}

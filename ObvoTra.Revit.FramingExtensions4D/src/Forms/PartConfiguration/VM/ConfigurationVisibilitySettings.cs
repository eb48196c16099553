using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Which pages and tabs of a part or sheathing configuration are shown; all are shown at first.
    /// </summary>
    public class ConfigurationVisibilitySettings : BindableBase
    {
        private readonly Dictionary<string, bool> _values = new Dictionary<string, bool>();

        public bool IsSheathingDimensionsVisible { get => Get(); set => Set(value); }
        public bool IsSheathingLayoutVisible { get => Get(); set => Set(value); }
        public bool IsDivisionProfileVisible { get => Get(); set => Set(value); }
        public bool IsMarkSettingsVisible { get => Get(); set => Set(value); }
        public bool IsOpeningVisible { get => Get(); set => Set(value); }
        public bool IsLConnectionVisible { get => Get(); set => Set(value); }
        public bool IsLConnectionOuterCornerVisible { get => Get(); set => Set(value); }
        public bool IsLConnectionInnerCornerVisible { get => Get(); set => Set(value); }
        public bool IsVConnectionVisible { get => Get(); set => Set(value); }
        public bool IsVConnectionOuterCornerVisible { get => Get(); set => Set(value); }
        public bool IsVConnectionInnerCornerVisible { get => Get(); set => Set(value); }
        public bool IsTConnectionVisible { get => Get(); set => Set(value); }
        public bool IsEndConnectionVisible { get => Get(); set => Set(value); }
        public bool IsStartEndConnectionVisible { get => Get(); set => Set(value); }
        public bool IsFreeStartConnectionVisible { get => Get(); set => Set(value); }
        public bool IsFreeEndConnectionVisible { get => Get(); set => Set(value); }
        public bool IsInnerSheathingVisible { get => Get(); set => Set(value); }
        public bool IsOuterSheathingVisible { get => Get(); set => Set(value); }

        private bool Get([CallerMemberName] string name = null) => !_values.TryGetValue(name, out var value) || value;

        private void Set(bool value, [CallerMemberName] string name = null)
        {
            if (Get(name) == value)
            {
                return;
            }
            _values[name] = value;
            OnPropertyChanged(name);
        }
    }
}

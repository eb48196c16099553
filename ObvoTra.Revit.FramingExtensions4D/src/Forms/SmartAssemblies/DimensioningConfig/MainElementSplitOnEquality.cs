using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>
    /// Whether the main element's dimension chains are split where their segments are equal.
    /// </summary>
    public class MainElementSplitOnEquality : BindableBase
    {
        private bool _splitDimensionsOnEquality;

        public bool SplitDimensionsOnEquality
        {
            get => _splitDimensionsOnEquality;
            set => SetProperty(ref _splitDimensionsOnEquality, value);
        }
    }
}

namespace ObvoTra.Wpf.Extensions.Base
{
    /// <summary>
    /// Base of the settings view models: change notification through SetProperty.
    /// </summary>
    public abstract class ViewModelBase : BindableBase
    {
    }
}

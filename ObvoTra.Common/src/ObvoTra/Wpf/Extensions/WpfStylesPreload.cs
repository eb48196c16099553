namespace ObvoTra.Wpf.Extensions
{
    /// <summary>
    /// Created by the preloader and by the add-in before its first window, so that the WPF extensions load early.
    /// </summary>
    public class WpfStylesPreload
    {
    }
}

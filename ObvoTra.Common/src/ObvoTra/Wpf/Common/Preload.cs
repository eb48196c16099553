namespace ObvoTra.Wpf.Common
{
    /// <summary>
    /// Created by the preloader so that the WPF common library loads before the first window.
    /// </summary>
    public class Preload
    {
    }
}

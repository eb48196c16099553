namespace ObvoTra.Wpf.Controls
{
    /// <summary>
    /// Created by the preloader so that the WPF controls library loads before the first window.
    /// </summary>
    public class Preload
    {
    }
}

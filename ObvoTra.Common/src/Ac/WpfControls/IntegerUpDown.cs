namespace Ac.WpfControls
{
    /// <summary>
    /// Whole-number up/down field of the WPF controls library; the preloader creates one to load the library.
    /// </summary>
    public class IntegerUpDown
    {
    }
}

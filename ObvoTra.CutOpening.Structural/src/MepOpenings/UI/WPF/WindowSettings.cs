namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF
{
    /// <summary>
    /// A window's last position and size.
    /// </summary>
    public class WindowSettings
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

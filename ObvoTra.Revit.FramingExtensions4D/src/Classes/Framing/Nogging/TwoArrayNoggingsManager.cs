namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    /// <summary>
    /// Nogging laid in two arrays.
    /// </summary>
    public class TwoArrayNoggingsManager
    {
    }
}

namespace ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// Advanced CNC export configuration: the settings whose pictures the CNC tabs follow.
    /// </summary>
    public class AdvancedConfigVM
    {
    }
}

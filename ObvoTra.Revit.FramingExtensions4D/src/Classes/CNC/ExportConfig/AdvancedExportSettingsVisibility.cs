namespace ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// Which advanced CNC export settings the configuration tree shows.
    /// </summary>
    public class AdvancedExportSettingsVisibility
    {
    }
}

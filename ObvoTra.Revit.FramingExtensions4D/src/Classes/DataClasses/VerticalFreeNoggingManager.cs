namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// Vertical free nogging of a frame, with the settings chosen for it.
    /// </summary>
    public class VerticalFreeNoggingManager
    {
        public NoggingSettingsHolder Settings { get; set; } = new NoggingSettingsHolder();
    }
}

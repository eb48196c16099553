namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// What the vertical free nogging takes from the frame.
    /// </summary>
    public class VerticalFreeNoggingSettings
    {
        public NoggingOpeningSettings OpeningSettings { get; set; } = new NoggingOpeningSettings();
    }
}

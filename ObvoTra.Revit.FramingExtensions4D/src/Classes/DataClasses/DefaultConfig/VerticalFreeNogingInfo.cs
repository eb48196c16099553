namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// Settings of vertical free nogging.
    /// </summary>
    public class VerticalFreeNogingInfo
    {
        public VerticalFreeNoggingSettings Settings { get; set; } = new VerticalFreeNoggingSettings();
    }
}

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// How nogging treats openings.
    /// </summary>
    public class NoggingOpeningSettings
    {
        /// <summary>
        /// Leaves out members made of in-place families.
        /// </summary>
        public bool DontTakeBuildInPlace { get; set; }
    }
}

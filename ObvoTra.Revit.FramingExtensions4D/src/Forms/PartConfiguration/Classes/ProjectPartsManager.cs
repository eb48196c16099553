namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes
{
    /// <summary>
    /// Keys shared by the part configuration's tabs.
    /// </summary>
    public static class ProjectPartsManager
    {
        /// <summary>
        /// Tag of the connection tabs (L, T, end connections) of the sheathing configuration.
        /// </summary>
        public const string PartConnectionSettingsTab = "PartConnectionSettingsTab";
    }
}

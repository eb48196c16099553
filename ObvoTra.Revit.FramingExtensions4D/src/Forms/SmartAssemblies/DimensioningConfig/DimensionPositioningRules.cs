namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>
    /// How the dimension lines of the main element are positioned.
    /// </summary>
    public enum DimensionPositioningRules
    {
        NOs,
        NoRule
    }
}

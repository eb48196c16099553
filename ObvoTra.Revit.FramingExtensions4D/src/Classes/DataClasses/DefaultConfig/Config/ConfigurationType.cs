namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    /// <summary>
    /// Kind of framing configuration.
    /// </summary>
    public enum ConfigurationType
    {
        NONE,
        Wood,
        WoodLog,
        Siding,
        VerticalSiding,
        Batting,
        Details,
    }
}

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    /// <summary>
    /// Kinds of smart-details configurations.
    /// </summary>
    public enum SmartDetailsConfigurationType
    {
        Details
    }
}

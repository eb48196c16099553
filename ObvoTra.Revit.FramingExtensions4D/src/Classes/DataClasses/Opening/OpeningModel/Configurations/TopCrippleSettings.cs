using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations
{
    /// <summary>
    /// Settings of the cripple studs above an opening.
    /// </summary>
    public class TopCrippleSettings
    {
        public double Spacing { get; set; }

        public SerializedType CrippleType { get; set; }

        public TopCrippleSettings()
        {
        }
    }
}

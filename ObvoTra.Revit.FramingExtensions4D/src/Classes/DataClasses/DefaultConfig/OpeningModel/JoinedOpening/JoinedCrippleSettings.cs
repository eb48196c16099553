/*
 * Holds top cripple settings for joined openings, adding a start offset and a virtual-header
 * placement flag; the second constructor fills the inherited values from an existing base settings
 * object.
 */
using ObvoTra.Utilities;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening
{
    public class JoinedCrippleSettings : Opening.OpeningModel.Configurations.TopCrippleSettings
    {
        public double StartOffset { get; set; }

        public bool TopCripplesPlacingByVirtualHeader { get; set; }

        public JoinedCrippleSettings()
        {

        }

        public JoinedCrippleSettings(Opening.OpeningModel.Configurations.TopCrippleSettings settings)
        {
            // Passes the base settings as source and this instance as target for the inherited
            // values.
            ReflectionUtils.CopyBaseClassValuesToDerivedClass<Opening.OpeningModel.Configurations.TopCrippleSettings, JoinedCrippleSettings>(settings, this);
        }
    }
}

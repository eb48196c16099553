/*
 * Describes the siding trimming tab of the configuration tree. The constructor sets its tag, a
 * localized caption falling back to "Siding Trimming", and the CNC icon folder and name, then lets
 * the base class create its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display siding trimming configuration tab in applications’ tree
    /// </summary>
    public class SidingTrimmingConfigTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public SidingTrimmingConfigTab()
        {
            TAG = "SidingTrimmingConfigTab";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionSidingTrimming", "Siding Trimming");
            // A pack URI into this assembly's resources; the backslash separators are kept exactly
            // as the other CNC tabs write them.
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "SidingTrimming_Tab";
            SetDefaultImages();
        }
        #endregion
        #region Public Methods
        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
        #endregion
    }
}

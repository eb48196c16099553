/*
 * Describes the pads nailing tab of the configuration tree. The constructor sets its tag, the CNC
 * icon folder, a localized caption falling back to "Pads", and the icon name, then has the base
 * class build its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display pad's nailing configuration tab in applications’ tree
    /// </summary>
    public class PadsNailingConfigTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public PadsNailingConfigTab()
        {
            TAG = "PadsNailingConfigTab";
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionPadsConfigTab", "Pads");
            BaseImageName = "PadsNailing_Tab";
            // Runs after both image properties are set; assigning BaseImagePath before the caption
            // makes no difference here.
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

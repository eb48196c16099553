/*
 * Describes the rotated plates nailing tab of the configuration tree. The constructor sets its
 * tag, the CNC icon folder, a caption falling back to "Rotated Plates", and the icon name, then
 * lets the base class derive its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display rotated plate's nailing configuration tab in applications’ tree
    /// </summary>
    public class RotatedPlatesNailingConfigTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public RotatedPlatesNailingConfigTab()
        {
            TAG = "RotatedPlatesNailingConfigTab";
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionRotatedPlatesConfigTab", "Rotated Plates");
            // Like the other CNC tabs, this gives only a file name stem, which is combined with
            // the pack URI folder assigned above.
            BaseImageName = "RotatedPlatesNailing_Tab";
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

/*
 * Describes the CNC nailing entry of the part configuration tree. The constructor fills in the
 * tag, the localized captions and the icon location inherited from MouseMoveChangeImageTabBase,
 * then asks the base class for its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display CNC nailing tab in applications’ tree
    /// </summary>
    public class CncNailingTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public CncNailingTab()
        {
            TAG = "CncNailingTab";
            // One localization key feeds both the tab caption and the group box caption, so
            // changing that key renames both at once.
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "");
            GroupBoxDisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();


        }
        #endregion
    }
}

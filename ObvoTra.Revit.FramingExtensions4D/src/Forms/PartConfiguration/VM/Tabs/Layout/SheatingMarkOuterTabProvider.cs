/*
 * Outer sheathing variant of the sheathing mark tab. It uses the tag written "SheatingMarkTab",
 * shared with the inner provider, together with the outer sheathing caption and the Tab2 image
 * stem from the SheathingLayout folder.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Provides control for "Sheathing Mark" tabs in sheathing outer in-part configuration
    /// </summary>
    public class SheatingMarkOuterTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public SheatingMarkOuterTabProvider()
        {
            TAG = "SheatingMarkTab";
            DisplayName = Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab2";
            // Called last so that the image defaults are set up only after the folder and the stem
            // are assigned.
            SetDefaultImages();
        }
        #endregion

        #region Public Methods

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
        #endregion
    }
}

/*
 * Inner sheathing variant of the sheathing mark tab. It uses the tag written "SheatingMarkTab",
 * shared with the outer provider, together with the inner sheathing caption and the Tab1 image
 * stem from the SheathingLayout folder.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Provides control for "Sheathing Mark" tabs in sheathing inner in-part configuration
    /// </summary>
    public class SheatingMarkInnerTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public SheatingMarkInnerTabProvider()
        {
            // The spelling here must match wherever this tag is compared, and the outer variant
            // uses the same value.
            TAG = "SheatingMarkTab";
            DisplayName = Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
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

/*
 * Inner sheathing variant of the sheathing layout tab. The constructor assigns the tag it shares
 * with SheatingLayoutOuterTabProvider, the inner sheathing caption and the SheathingLayout image
 * stem ending in Tab1, then has the base class set up its images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Provides control for "Sheathing Layout" inner tabs in sheathing in-part configuration
    /// </summary>
    public class SheatingLayoutInnerTabProvider: MouseMoveChangeImageTabBase
    {
        #region Constructor
        public SheatingLayoutInnerTabProvider()
        {
            // Shared with the outer provider; caption and image name are what differ between the
            // two.
            TAG = "SheathingLayoutTab";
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

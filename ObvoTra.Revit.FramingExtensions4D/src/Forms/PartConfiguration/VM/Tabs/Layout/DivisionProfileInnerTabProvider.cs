/*
 * Inner sheathing variant of the division profile tab. The constructor sets the tag shared with
 * DivisionProfileOuterTabProvider, the inner sheathing caption and the SheathingLayout icon stem
 * ending in Tab1, then has the base class build its images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Provides control for "Division profile" inner tabs in sheathing in-part configuration
    /// </summary>
    public class DivisionProfileInnerTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public DivisionProfileInnerTabProvider()
        {
            // The outer variant uses the same tag, so the two tabs differ only in caption and
            // image.
            TAG = "DivisionProfileTab";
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

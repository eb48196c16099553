/*
 * Outer sheathing variant of the sheathing layout tab. The constructor assigns the tag it shares
 * with the inner provider, the outer sheathing caption and the SheathingLayout image stem ending
 * in Tab2, then has the base class set up its images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Provides control for "Sheathing Layout" outer tabs in sheathing in-part configuration
    /// </summary>
    public class SheatingLayoutOuterTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public SheatingLayoutOuterTabProvider()
        {
            TAG = "SheathingLayoutTab";
            DisplayName = Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            // The Tab2 stem pairs with the Tab1 stem used by SheatingLayoutInnerTabProvider.
            BaseImageName = "Sheathing_LayoutTree_Tab2";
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

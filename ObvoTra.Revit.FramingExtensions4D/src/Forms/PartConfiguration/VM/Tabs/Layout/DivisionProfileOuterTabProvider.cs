/*
 * Outer sheathing variant of the division profile tab. The constructor sets the tag shared with
 * the inner provider, the outer sheathing caption and the SheathingLayout icon stem ending in
 * Tab2, then lets the base class build its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Provides control for "Division profile" outer tabs in sheathing in-part configuration
    /// </summary>
    public class DivisionProfileOuterTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public DivisionProfileOuterTabProvider()
        {
            TAG = "DivisionProfileTab";
            // The outer sheathing caption key is the only text that marks this tab as the outer
            // one.
            DisplayName = Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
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

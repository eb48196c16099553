/*
 * Configures a mouse-move image tab for free end-to-end sheathing connections by setting its tag,
 * localized caption and image location, then loading default images.
 */
namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F {
  public class FreeEndEndTabProvider : MouseMoveChangeImageTabBase {
    public FreeEndEndTabProvider() {
      // The start-end inner and outer tabs assign this same tag.
      TAG = Classes.ProjectPartsManager.PartConnectionSettingsTab;

      DisplayName = Ac.Mui.Localization.GetString("globalCaptionFreeEndEndConnectionSheathing");

      BaseImagePath = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Free-End-End-Outer-Inner\";
      BaseImageName = "EndConnectionTree_Tab4";

      // Called last so the base class sees the path and name set above.
      SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings) {
    }
  }
}

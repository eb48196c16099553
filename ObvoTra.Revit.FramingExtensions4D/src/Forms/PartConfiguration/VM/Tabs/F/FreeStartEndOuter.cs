/*
 * Configures a mouse-move image tab for start-end outer sheathing connections by setting its tag,
 * localized caption and image folder, then loading default images.
 */
namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F {
  public class FreeStartEndOuter : MouseMoveChangeImageTabBase {
    public FreeStartEndOuter() {
      TAG = Classes.ProjectPartsManager.PartConnectionSettingsTab;

      DisplayName = Ac.Mui.Localization.GetString("globalCaptionStartEndConnectionOuterSheathing");

      BaseImagePath = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Start-End-Connection-Outer\";
      // Each tab in this folder uses a different base image name.
      BaseImageName = "EndConnectionTree_Tab2";

      // Runs after the path and name are assigned, so the base class sees these values.
      SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings) {
    }
  }
}

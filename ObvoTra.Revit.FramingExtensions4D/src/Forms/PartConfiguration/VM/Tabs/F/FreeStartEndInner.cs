/*
 * Configures a mouse-move image tab for start-end inner sheathing connections by setting its tag,
 * localized caption and image folder, then loading default images.
 */
namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F {
  public class FreeStartEndInner : MouseMoveChangeImageTabBase {
    public FreeStartEndInner() {
      TAG = Classes.ProjectPartsManager.PartConnectionSettingsTab;

      DisplayName = Ac.Mui.Localization.GetString("globalCaptionStartEndConnectionInnerSheathing");

      // WPF pack URI into this assembly's resources, one folder per tab variant.
      BaseImagePath = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Start-End-Connection-Inner\";
      BaseImageName = "EndConnectionTree_Tab1";

      // Must follow the path and name assignments above.
      SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings) {
    }
  }
}

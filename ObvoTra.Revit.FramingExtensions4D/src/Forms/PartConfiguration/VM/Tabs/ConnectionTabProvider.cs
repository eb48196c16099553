/*
 * Sets up one image-switching tab for inner sheathing at a T connection. The constructor fills the
 * inherited tag, localized caption, image folder and base image name, then calls SetDefaultImages
 * once those fields hold this tab's values.
 */
using System.Text;
using ObvoTra.Revit.FramingExtensions4D.Forms.ExtensionsPool;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes;
using static ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes.ProjectPartsManager;


namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class ConnectionTabProvider : MouseMoveChangeImageTabBase
    {
        public ConnectionTabProvider()
        {
            TAG = nameof(PartConnectionSettingsTab);
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionTConnectionInnerSheating");
            // Pack URI into this assembly's own resources, pointing at the T image folder.
            BaseImagePath = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\T\";
            BaseImageName = "TConnectionTree_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
          
        }
    }
}

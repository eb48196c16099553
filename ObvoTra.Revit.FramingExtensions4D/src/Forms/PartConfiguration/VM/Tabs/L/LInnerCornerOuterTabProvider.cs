/*
 * Sets up the L-connection tab for inner corner, outer sheathing, in the same order as its sibling
 * L providers. The shared tag, localized caption, image folder and base image name come first, and
 * SetDefaultImages follows.
 */
using System.Text;
using ObvoTra.Revit.FramingExtensions4D.Classes.Attributes;
using ObvoTra.Revit.FramingExtensions4D.Forms.ExtensionsPool;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.MouseMove;
using static ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes.ProjectPartsManager;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LInnerCornerOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public LInnerCornerOuterTabProvider()
        {
            TAG = nameof(PartConnectionSettingsTab);
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionInnerOuterSheating");
            BaseImagePath =
                @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\L\Inner-Corner-Outer-Sheating\";
            // Tab4 is the inner-outer entry of the L image names, and it shares no folder with the
            // other L tabs.
            BaseImageName = "LConnectionTree_Tab4";
            // Must stay after the two image assignments above, so the base class reads this tab's
            // folder and name.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
           
        }
    }
}

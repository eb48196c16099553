/*
 * Sets up one image-switching tab for sheathing at a free end connection, in the same steps as the
 * other tab providers. The tag, caption, image folder and base name are assigned first, and
 * SetDefaultImages runs last.
 */
using System.Text;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.ExtensionsPool;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.RulesAndMaterials;
using Prism.Commands;
using static ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.Classes.ProjectPartsManager;
using System.IO.Packaging;
using ObvoTra.Revit.FramingExtensions4D.Classes.Attributes;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class FreeEndStartTabProvider : MouseMoveChangeImageTabBase
    {
        public FreeEndStartTabProvider()
        {
            // Every provider here assigns this same tag, the name of PartConnectionSettingsTab, so
            // the tag does not tell these tabs apart.
            TAG = nameof(PartConnectionSettingsTab);
            // The caption comes from FramingLocalizationUtils keyed by a resource string, unlike
            // the other providers, which use Ac.Mui.Localization.
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionFreeEndConnectionSheathing");
            BaseImagePath = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Free-End-Outer-Inner\";
            BaseImageName = "EndConnectionTree_Tab3";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}

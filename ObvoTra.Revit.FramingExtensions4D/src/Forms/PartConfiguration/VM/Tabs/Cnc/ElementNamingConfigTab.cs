/*
 * Builds an element identification tab for the configuration tree. The constructor sets the tag, a
 * caption looked up under a localization key with an English fallback, and the CNC icon folder and
 * name, then lets the base class derive its images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display element id name configuration tab in applications’ tree
    /// </summary>
    public class ElementNamingConfigTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public ElementNamingConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Mark_Tab";
            // Comes last, after BaseImagePath and BaseImageName are set, which matches the order
            // in TreeConfigTabBuilder.Build.
            SetDefaultImages();
        }
        #endregion
        #region Public Methods
        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
        #endregion
    }
}

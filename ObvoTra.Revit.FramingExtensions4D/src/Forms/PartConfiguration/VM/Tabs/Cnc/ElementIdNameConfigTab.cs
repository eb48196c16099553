/*
 * Describes the element identification (marking) tab of the configuration tree. The constructor
 * sets its tag, a localized caption with an English fallback and the CNC icon location, and leaves
 * the group box caption unset.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display element id name configuration tab (markings) in applications’ tree
    /// </summary>
    public class ElementIdNameConfigTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public ElementIdNameConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Mark_Tab";
            // Called after BaseImagePath and BaseImageName are assigned, the same order that
            // TreeConfigTabBuilder.Build uses before it calls SetDefaultImages.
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

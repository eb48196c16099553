/*
 * Describes the nailers marking tab of the configuration tree. The constructor sets its tag, a
 * localized caption falling back to "Position Marking", and the icon folder and name, then lets
 * the base class prepare its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;


namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display nailers marking configuration tab in applications’ tree
    /// </summary>
    public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public NailersMarkingConfigTabProvider()
        {
            // The tag leaves out the Provider suffix of the class name, so anything matching this
            // tab by tag has to use this exact literal.
            TAG = "NailersMarkingConfigTab";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionNailersMarking", "Position Marking");
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "NailersMarking_Tab";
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

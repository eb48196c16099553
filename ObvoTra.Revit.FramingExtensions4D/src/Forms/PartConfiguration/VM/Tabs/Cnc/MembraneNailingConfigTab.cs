/*
 * Describes the membrane nailing tab of the configuration tree. The constructor sets its tag, a
 * localized caption falling back to "Membrane Nailing", and the icon folder and name, then has the
 * base class set up its default images.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display membrane nailing configuration tab in applications’ tree
    /// </summary>
    public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase
    {
        #region Constructor
        public MembraneNailingConfigTab()
        {
            TAG = "MembraneNailingConfigTab";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");
            // A WPF pack URI into this assembly's CNC tab image folder; BaseImageName below holds
            // only a file name stem, with no extension.
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "MembraneNailing_Tab";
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

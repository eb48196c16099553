using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display interior sheathing nailing tab in applications’ tree
    /// </summary>
    public class InteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        #region Constructor

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="displayNameMlCode">Machine layer code of tab key in ML dictionary</param>
        /// <param name="displayNameDefault">Default name of tab (if machine layer is off)</param>
        /// <param name="groupBoxNameMlCode">Machine layer code of group box key in ML dictionary</param>
        /// <param name="groupBoxNameDefault">Default name of group box (if machine layer is off)</param>
        public InteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault,
            string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            // The TAG is fixed, while the captions come from the caller, so instances with
            // different captions still share this TAG.
            TAG = "InteriorSheatingNailingTab";
            // Each key is passed together with its default, so the caption and the group box
            // header can be localized independently of each other.
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = Classes.Utils.FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
            BaseImagePath = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            // Uses the same nailing image as CncNailingTab, and runs only once both image fields
            // are set.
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

/*
 * Describes the sheathing nesting tab. It derives directly from TreeViewTabProviderBase, not
 * MouseMoveChangeImageTabBase, so it sets no image path or name and calls no SetDefaultImages.
 */
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// This class provides ability to display sheathing nesting configuration tab in applications’ tree
    /// </summary>
    public class SheathingNestingConfigTab : TreeViewTabProviderBase
    {
        #region Constructor
        /// <summary>
        /// The caller passes localization keys and their fallback texts for both the tab caption
        /// and the group box caption.
        /// </summary>
        public SheathingNestingConfigTab(string displayNameMlCode, string displayNameDefault,
            string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "SheathingNestingTab";
            DisplayName = Classes.Utils.FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = Classes.Utils.FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
        }
        #endregion
    }
}

/*
 * Horizontal placement choices for a tagging rule; each member carries a LocalizationKey attribute
 * with a key and English caption text.
 */
using ObvoTra.Wpf.Extensions.Attributes;


namespace ObvoTra.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    public enum TagginRulePositionHorizontal
    {
        [LocalizationKey("globalCaptionLeft", "left")]
        Left,
        [LocalizationKey("globalCaptionRight", "right")]
        Right,
        [LocalizationKey("globalCaptionCenter", "center")]
        Center,
        [LocalizationKey("globalCaptionPositionByHost", "position by host")]
        PositionByHost,
        /// <summary>
        /// The caption here reads "By Element", although the member is named ByElementRebar.
        /// </summary>
        [LocalizationKey("globalCaptionByElement", "By Element")]
        ByElementRebar,
    }
}

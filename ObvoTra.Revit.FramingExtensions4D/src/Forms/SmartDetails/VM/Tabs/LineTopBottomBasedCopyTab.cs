/*
 * Sets up another tab on the same base class. The constructor's only work is to pick a tag and an
 * inner image; every callback goes straight to the base.
 */
using System.Windows.Controls;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using Image = System.Windows.Controls.Image;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineTopBottomBasedCopyTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// The four parameters follow the same order as the base constructor: add action, remove
        /// action, can-add check, can-remove check.
        /// </summary>
        public LineTopBottomBasedCopyTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "LineTopBottomBasedCopyTab";
            // The base file name passes through LocalizedFileNameProvider before being joined to
            // the fixed pack folder path.
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                            LocalizedFileNameProvider.GetLocalizedFileName(@"LineBasedTopBottomFacesTree_Tab1_2D_X.png");
        }
    }
}

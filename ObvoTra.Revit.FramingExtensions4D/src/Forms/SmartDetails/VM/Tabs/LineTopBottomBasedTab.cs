/*
 * Sets up a tree-view tab by giving the base class its tag and inner image URI. The four weak add,
 * remove and availability callbacks are passed on untouched, so this class holds no logic of its
 * own.
 */
using System.Windows.Controls;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using Image = System.Windows.Controls.Image;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineTopBottomBasedTab : MouseMoveChangeImageTabBase
    {
        public LineTopBottomBasedTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            // The tag is the literal class name, unlike the tag assigned in
            // LineSideFacesTabProvider.
            TAG = "LineTopBottomBasedTab";
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                            LocalizedFileNameProvider.GetLocalizedFileName(@"LineBasedTopBottomFacesTree_Tab1_2D_X.png");
        }
    }
}

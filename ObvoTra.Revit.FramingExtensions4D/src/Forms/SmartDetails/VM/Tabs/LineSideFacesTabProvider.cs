/*
 * Configures a tree-view tab that carries only a tag and an inner image URI of its own. The add,
 * remove and can-add or can-remove callbacks arrive as weak delegates and are passed to the base
 * constructor unchanged.
 */
using System.Windows.Controls;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using Image = System.Windows.Controls.Image;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineSideFacesTabProvider : MouseMoveChangeImageTabBase
    {
        public LineSideFacesTabProvider(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "LineSideFacesTab";
            // The result is a WPF pack URI into this assembly's Tabs image folder. That folder
            // path already ends in a backslash, so whatever name LocalizedFileNameProvider returns
            // is appended with no separator added here.
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                            LocalizedFileNameProvider.GetLocalizedFileName(@"LineBasedSideFacesTree_Tab1_2D_X.png");
        }
    }
}

/*
 * Configures one more tab on the same base. The constructor forwards the weak callbacks and sets a
 * tag plus an image URI built from a localized file name.
 */
using System.Windows.Controls;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using Image = System.Windows.Controls.Image;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineVerticalSideFacesTab : MouseMoveChangeImageTabBase
    {
        public LineVerticalSideFacesTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "LineVerticalSideFacesTab";
            // The URI resolves inside this assembly's resources, so the localized image file must
            // be compiled into the assembly under that folder.
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                            LocalizedFileNameProvider.GetLocalizedFileName(@"LineBasedVerticalSideFaces_Tab1_2D_X.png");
        }
    }
}

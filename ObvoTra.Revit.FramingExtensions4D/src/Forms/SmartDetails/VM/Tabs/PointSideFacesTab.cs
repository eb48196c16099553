/*
 * Mirrors the end-faces tab, differing only in its tag and the localized side-faces image it shows
 * inside the tab.
 */
using System.Runtime.InteropServices;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;


namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public  class PointSideFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Imports GDI DeleteObject so a caller can free a native GDI handle, such as a bitmap,
        /// after use.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(nint hObject);

        public PointSideFacesTab(WeakAction<CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            // nameof keeps the tag equal to the class name even if the class is renamed.
            TAG = nameof(PointSideFacesTab);
            // The pack URI resolves inside this assembly's resources, so the localized file must
            // exist under that Tabs folder.
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                       LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }
    }
}

/*
 * Sets up a tab view model whose constructor hands four weak add/remove delegates to the base
 * class, tags the instance with its own class name, and points the tab's inner image at a PNG
 * resource whose file name is localized.
 */
using System.Runtime.InteropServices;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;


namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public  class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Imports the GDI DeleteObject call, which frees a GDI handle such as a bitmap and returns
        /// false on failure.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(nint hObject);

        public PointEndFacesTab(WeakAction<CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = nameof(PointEndFacesTab);
            // Only the file name goes through localization; the folder part of this pack URI stays
            // fixed, and the two literal pieces form a single name before lookup.
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" + LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X" +
                                                                                                                                                                                          ".png");
        }
    }
}

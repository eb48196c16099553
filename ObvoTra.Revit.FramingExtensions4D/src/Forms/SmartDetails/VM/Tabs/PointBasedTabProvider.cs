/*
 * Configures a tab on the shared base with its own tag and inner image. It also declares a
 * P/Invoke entry for the Win32 GDI DeleteObject call, which this class never calls itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.EventsHandlers.WeakAction;
using Image = System.Windows.Controls.Image;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointBasedTabProvider : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// DeleteObject frees a GDI handle, such as an HBITMAP, and returns false on failure; a
        /// handle must not be used after it is freed.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointBasedTabProvider(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            // The tag is shorter than the class name and differs from the pattern used by the
            // line-based tabs.
            TAG = "PointBased";
            // The URI is built the same way as the other tabs': the fixed pack folder plus the
            // localized image name.
            TabInnerImage = @"pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\Forms\SmartDetails\Resources\Images\Tabs\" +
                            LocalizedFileNameProvider.GetLocalizedFileName(@"PointTopBottomFacesTree_Tab1_2D_X.png");
        }
    }
}

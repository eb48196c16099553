using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;

namespace ObvoTra.Common.UI
{
    /// <summary>
    /// Makes Revit's main window the owner of a WPF window, so it stays above Revit and closes with it.
    /// </summary>
    public static class RevitOwnerWindowHandler
    {
        public static void SetOwner(Window window)
        {
            new WindowInteropHelper(window).Owner = Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}

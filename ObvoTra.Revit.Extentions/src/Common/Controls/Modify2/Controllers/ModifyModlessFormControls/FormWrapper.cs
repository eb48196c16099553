using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObvoTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls
{
    /// <summary>
    /// Revit's main window as the owner of a modeless form.
    /// </summary>
    public class FormWrapper : IWin32Window
    {
        public IntPtr Handle => Process.GetCurrentProcess().MainWindowHandle;
    }
}

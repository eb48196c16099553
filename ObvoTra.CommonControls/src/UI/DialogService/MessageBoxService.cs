using System.Windows.Forms;

namespace ObvoTra.CommonControls.UI.DialogService
{
    /// <summary>
    /// A message for the user with a caption, its buttons and an icon, shown as a Windows message box.
    /// </summary>
    public static class MessageBoxService
    {
        public static void Show(string message, string caption, MessageDialogResult buttons, MessageDialogIcon icon, IWin32Window owner = null)
        {
            System.Windows.Forms.MessageBox.Show(owner, message, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
        }
    }

    /// <summary>
    /// Buttons of a message (same values as the Windows message box's).
    /// </summary>
    public enum MessageDialogResult
    {
        Ok = 0
    }

    /// <summary>
    /// Icon of a message (same values as the Windows message box's).
    /// </summary>
    public enum MessageDialogIcon
    {
        Warning = 48,
        Information = 64
    }
}

using System.Windows.Forms;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.Utilities
{
    /// <summary>
    /// Messages to the user, captioned with the add-in's name.
    /// </summary>
    public static class MessageBoxUtilities
    {
        /// <summary>
        /// Shows the message with an OK button; topMost keeps it above other windows, withCancel adds a
        /// Cancel button. Gives the button pressed.
        /// </summary>
        public static DialogResult ShowMessage(string message, MessageBoxIcon icon, bool topMost = false, bool withCancel = false)
        {
            MessageBoxButtons buttons = withCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
            if (!topMost)
            {
                return MessageBox.Show(message, ConfigAppDomain.GetComponentName(), buttons, icon);
            }
            using (var owner = new Form { TopMost = true })
            {
                return MessageBox.Show(owner, message, ConfigAppDomain.GetComponentName(), buttons, icon);
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace Ac.Gui.Forms
{
    /// <summary>
    /// Shows an exception that reached the add-in's entry point to the user.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Show(Exception ex)
        {
            MessageBox.Show(ex.ToString(), ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

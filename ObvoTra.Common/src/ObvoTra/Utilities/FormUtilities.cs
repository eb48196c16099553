using System.Windows.Forms;

namespace ObvoTra.Utilities
{
    public static class FormUtilities
    {
        /// <summary>
        /// True when a form of that name is open; it is then restored and brought to the front.
        /// </summary>
        public static bool CheckIfFormIsAlreadyOpenAndBringToFron(string formName)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == formName)
                {
                    if (form.WindowState == FormWindowState.Minimized)
                    {
                        form.WindowState = FormWindowState.Normal;
                    }
                    form.BringToFront();
                    return true;
                }
            }
            return false;
        }
    }
}

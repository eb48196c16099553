using System.Windows.Forms;

namespace ObvoTra.Revit.Extentions.Common.Forms
{
    /// <summary>
    /// A form that opens its help page on F1.
    /// </summary>
    public interface IF1Help
    {
        void OpenHelp(object sender, HelpEventArgs hlpevent);
    }
}

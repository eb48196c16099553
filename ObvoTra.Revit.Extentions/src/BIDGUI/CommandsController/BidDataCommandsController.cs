using System;
using System.Windows.Forms;

namespace ObvoTra.Revit.Extentions.BIDGUI.CommandsController
{
    /// <summary>
    /// The commands of an element grid, shown as its context menu; subclasses add the commands of one form.
    /// </summary>
    public class BidDataCommandsController
    {
        /// <summary>
        /// The grid control the commands work on; set before the menu is used.
        /// </summary>
        public UserControl BidData { get; set; }

        public ContextMenuStrip Menu { get; } = new ContextMenuStrip();

        protected void AddCommand(string text, EventHandler handler)
        {
            Menu.Items.Add(text, null, handler);
        }

        public void EnableAllCommands(bool enable)
        {
            foreach (ToolStripItem item in Menu.Items)
            {
                item.Enabled = enable;
            }
        }
    }
}

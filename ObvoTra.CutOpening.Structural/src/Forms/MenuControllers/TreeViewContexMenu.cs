using System.Collections.Generic;
using System.Windows.Forms;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.Forms.Controllers;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.Persistance;

namespace ObvoTra.CutOpening.Structural.Forms.MenuControllers
{
    /// <summary>
    /// The context menu of the grid's tree.
    /// </summary>
    public class TreeViewContexMenu
    {
        private readonly UcBidDataCO _bidData;
        private ToolStripMenuItem _reverseTreeItem;

        public TreeViewContexMenu(UcBidDataCO bidData)
        {
            _bidData = bidData;
        }

        public void AddReverseTreeMenuItemForTreeView()
        {
            if (_bidData.treeView.ContextMenuStrip == null)
            {
                _bidData.treeView.ContextMenuStrip = new ContextMenuStrip();
            }
            _reverseTreeItem = new ToolStripMenuItem(CutOpeningMui.GetString("menuReverseTree", "Reverse tree"));
            _bidData.treeView.ContextMenuStrip.Items.Add(_reverseTreeItem);
        }

        /// <summary>
        /// Picking a node shows only its pairs' rows; "reverse tree" switches between the layouts by
        /// cutting element and by host element and keeps the choice for the next reader.
        /// </summary>
        public void AssignHandlersForReaderTreeView()
        {
            _bidData.treeView.AfterSelect += (sender, e) => _bidData.TreeRows = e.Node.Tag as List<string>;
            if (_reverseTreeItem != null)
            {
                _reverseTreeItem.Click += (sender, e) => ReverseTree();
            }
        }

        public void ReverseTree()
        {
            var settings = ReadElementsLastTreeViewController.GetLastSettings();
            settings.Reversed = !(_bidData.ITreeViewController is TreeViewControllerOpeningsByHostElement);
            _bidData.ITreeViewController = settings.Reversed
                ? (Revit.Extentions.BIDGUI.Interfaces.ITreeViewController)new TreeViewControllerOpeningsByHostElement(_bidData)
                : new TreeViewControllerOpeningsByCuttingElement(_bidData);
            ReadElementsLastTreeViewController.SaveSettings(settings);
            _bidData.TreeRows = null;
            _bidData.UpdateTree();
        }
    }
}

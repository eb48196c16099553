using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Revit.Extentions.BIDGUI.Interfaces;

namespace ObvoTra.CutOpening.Structural.Forms.Controllers
{
    /// <summary>
    /// Fills the grid's tree with the pairs of its rows: under the root one node per grouping element,
    /// under it one node per pair, named by the pair's other element. Each node's tag holds the pair
    /// GUIDs it stands for; the root's is null (all rows).
    /// </summary>
    public abstract class TreeViewControllerOpenings : ITreeViewController
    {
        protected readonly UcBidDataCO BidData;

        protected TreeViewControllerOpenings(UcBidDataCO bidData)
        {
            BidData = bidData;
        }

        protected abstract Element GroupElement(ElementPair pair);
        protected abstract Element ChildElement(ElementPair pair);

        public void UpdateTree()
        {
            var pairs = BidData.BidDataHolder.AllElements.Select(info => info.AdditionalData).OfType<ElementPair>().Distinct().ToList();
            var tree = BidData.treeView;
            tree.BeginUpdate();
            tree.Nodes.Clear();
            var root = tree.Nodes.Add(BidData.TreeViewRootName ?? "Openings");
            foreach (var group in pairs.GroupBy(pair => GroupElement(pair)?.Id.Value ?? 0))
            {
                var groupNode = root.Nodes.Add(NodeText(GroupElement(group.First())));
                groupNode.Tag = group.Select(pair => pair.PairGuid).ToList();
                foreach (var pair in group)
                {
                    groupNode.Nodes.Add(new TreeNode(NodeText(ChildElement(pair))) { Tag = new List<string> { pair.PairGuid } });
                }
            }
            root.Expand();
            tree.EndUpdate();
        }

        private static string NodeText(Element element)
        {
            return element == null ? "?" : $"{element.Category?.Name} : {element.Name} : {element.Id}";
        }
    }
}

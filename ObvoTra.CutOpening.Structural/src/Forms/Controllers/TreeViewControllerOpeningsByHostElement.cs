using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.Forms.Controllers
{
    /// <summary>
    /// The tree by host element, with the cutting elements running through each one below it.
    /// </summary>
    public class TreeViewControllerOpeningsByHostElement : TreeViewControllerOpenings
    {
        public TreeViewControllerOpeningsByHostElement(UcBidDataCO bidData) : base(bidData)
        {
        }

        protected override Element GroupElement(ElementPair pair) => pair.HostElement.oElement;
        protected override Element ChildElement(ElementPair pair) => pair.CuttingElement.oElement;
    }
}

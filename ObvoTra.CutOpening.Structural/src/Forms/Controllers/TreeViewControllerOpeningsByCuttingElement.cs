using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.Structural.Forms.Controllers
{
    /// <summary>
    /// The tree by cutting element, with the hosts each one runs through below it.
    /// </summary>
    public class TreeViewControllerOpeningsByCuttingElement : TreeViewControllerOpenings
    {
        public TreeViewControllerOpeningsByCuttingElement(UcBidDataCO bidData) : base(bidData)
        {
        }

        protected override Element GroupElement(ElementPair pair) => pair.CuttingElement.oElement;
        protected override Element ChildElement(ElementPair pair) => pair.HostElement.oElement;
    }
}

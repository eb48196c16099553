using System.Collections.Generic;
using ObvoTra.CutOpening.Structural.Models.Pair;

namespace ObvoTra.CutOpening.UI.ViewModels
{
    /// <summary>
    /// The opening pairs of the results selected in the Manage Openings view.
    /// </summary>
    public class BimPropertiesVM
    {
        public List<ElementPair> CurrentCutOpeningBimElements { get; set; } = new List<ElementPair>();
    }
}

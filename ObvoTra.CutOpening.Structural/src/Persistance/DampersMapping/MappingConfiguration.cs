using System.Collections.Generic;

namespace ObvoTra.CutOpening.Structural.Persistance.DampersMapping
{
    /// <summary>
    /// The damper type to insert in each host type, per connector shape.
    /// </summary>
    public class MappingConfiguration
    {
        public List<MappingElementInfo> MappingElementsInfo { get; set; } = new List<MappingElementInfo>();
    }
}

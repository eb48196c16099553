using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ObvoTra.CutOpening.Structural.Persistance.DampersMapping
{
    /// <summary>
    /// A damper type by the shape of its connectors, as a choice in a mapping column; once chosen in a row,
    /// with the unique id of the host type it is mapped to.
    /// </summary>
    public class MappingElementInfo
    {
        public ConnectorProfileType ConnectorShape { get; set; }
        public long ElementTypeId { get; set; }
        public string ElementTypeName { get; set; }
        public string HostTypeUniqueId { get; set; }

        /// <summary>
        /// One choice per damper type of that shape, named "Family : Type".
        /// </summary>
        public static List<MappingElementInfo> CreateMappingElementsInfo(ConnectorProfileType connectorShape, List<Element> damperTypes)
        {
            return damperTypes.Select(damperType => new MappingElementInfo
            {
                ConnectorShape = connectorShape,
                ElementTypeId = damperType.Id.Value,
                ElementTypeName = damperType is FamilySymbol symbol && symbol.Family != null ? symbol.Family.Name + " : " + damperType.Name : damperType.Name
            }).ToList();
        }

        /// <summary>
        /// This damper type mapped to the host type.
        /// </summary>
        public MappingElementInfo MapToHostType(string hostTypeUniqueId)
        {
            return new MappingElementInfo { ConnectorShape = ConnectorShape, ElementTypeId = ElementTypeId, ElementTypeName = ElementTypeName, HostTypeUniqueId = hostTypeUniqueId };
        }

        public override string ToString() => ElementTypeName;
    }
}

using System.Collections.Generic;
using System.Data;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;

namespace ObvoTra.CutOpening.Structural.Forms.DamperUI
{
    /// <summary>
    /// A mapping column of the dampers grid: its table column and the damper types a cell can take.
    /// </summary>
    public class MappingColumnData
    {
        public MappingColumnData(DataColumn additionalColumn, List<MappingElementInfo> mappingElementsInfo)
        {
            AdditionalColumn = additionalColumn;
            MappingElementsInfo = mappingElementsInfo;
        }

        public DataColumn AdditionalColumn { get; }

        public List<MappingElementInfo> MappingElementsInfo { get; }
    }
}

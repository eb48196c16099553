using System.Collections.Generic;
using System.Drawing;
using ObvoTra.CutOpening.Domain.Enums;

namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// Names and column sets of the openings grids.
    /// </summary>
    public static partial class GlobalParametersOpenings
    {
        public static string FormNameReadElementsModless = "FormHtmlReader";

        /// <summary>
        /// The hidden grid column holding each row's pair GUID.
        /// </summary>
        public static string ColumnNamePairGuid = "PairGuid";

        /// <summary>
        /// The row colour of each pair state, as the grid colours rows and the legend tells.
        /// </summary>
        public static Dictionary<ElementChangeType, Color> LegendColorValues()
        {
            return new Dictionary<ElementChangeType, Color>
            {
                { ElementChangeType.Add, Color.LightGreen },
                { ElementChangeType.None, Color.White },
                { ElementChangeType.Delete, Color.LightCoral }
            };
        }

        /// <summary>
        /// Pair values shown beside the elements' columns; each names a property of ElementPair.
        /// </summary>
        public static List<string> AdditionalHtmlOpeningColumns() => new List<string> { "MarkingValue", "CutOffset", "DepthOffset", "FullIntersect" };

        public static List<string> AdditionalHtmlOpeningColumnsByOffset() => new List<string> { "MarkingValue", "CutOffset", "DepthOffset" };

        public static List<string> AdditionalHtmlOpeningColumnsDefinedSize() => new List<string> { "MarkingValue", "FullIntersect" };

        /// <summary>
        /// Columns the user cannot edit: the model's values of the elements.
        /// </summary>
        public static List<string> ReadOnlyModelOpeningColumns() => new List<string> { "Category", "Name", "Id", "Mark", "FullIntersect" };

        /// <summary>
        /// Columns the grid is first sorted by.
        /// </summary>
        public static List<string> DefaultInitialGrouping() => new List<string> { ColumnNamePairGuid };

        /// <summary>
        /// Element values shown for every row.
        /// </summary>
        public static List<string> DefaultInitialOpeningsParameters() => new List<string> { "Category", "Name", "Id", "Mark" };
    }
}

using System.Collections.Generic;

namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// Names and column sets of the dampers mapping grid.
    /// </summary>
    public static partial class GlobalParametersOpenings
    {
        public static string FormNameDampersConfiguration = "FormDampersConfiguration";
        public static string FormNameInsertModifyDampers = "FormInsertModifyDampers";

        /// <summary>
        /// Files in the data folder with the element values and the sorting the user keeps for the grid.
        /// </summary>
        public static string FileSpParameterDampersConfiguration = "DampersConfigurationParameters.xml";
        public static string FileGroupingDampersConfiguration = "DampersConfigurationGrouping.xml";

        /// <summary>
        /// Columns the grid is first sorted by.
        /// </summary>
        public static List<string> DefaultInitialDampersConfigurationGrouping() => new List<string> { "Category", "Name" };

        /// <summary>
        /// Element values shown for every host type.
        /// </summary>
        public static List<string> DefaultInitialDampersConfigurationParameters() => new List<string> { "Category", "Name" };
    }
}

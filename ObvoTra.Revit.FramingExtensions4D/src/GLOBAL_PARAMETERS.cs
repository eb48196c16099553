using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D
{
    /// <summary>
    /// Fixed values shared by the framing tools.
    /// </summary>
    public static class GLOBAL_PARAMETERS
    {
        /// <summary>
        /// Folder of the smart dimensions configurations, under the configurations folder.
        /// </summary>
        public const string SDIM_CONFS_FOLDER_NAME = "SmartDimensions";

        /// <summary>
        /// Ids of the categories that framing members (studs, plates, noggings, braces) are made in.
        /// </summary>
        public static readonly HashSet<long> allowedCategoriesInt = new HashSet<long>
        {
            (long)BuiltInCategory.OST_StructuralFraming,
            (long)BuiltInCategory.OST_StructuralColumns
        };
    }
}

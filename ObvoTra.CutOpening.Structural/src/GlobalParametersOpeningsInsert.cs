namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// Names of the insert/modify openings form, the opening families' folder and the openings' parameters.
    /// </summary>
    public static partial class GlobalParametersOpenings
    {
        public static string FormNameInsertModifyOpenings = "FormInsertModifyOpenings";

        /// <summary>
        /// The folder of the library that holds the opening families (*.rfa).
        /// </summary>
        public static string FolderNameOpeningFamilies = "Openings";

        /// <summary>
        /// The file of the configurations folder that keeps the selected opening families, per unit system.
        /// </summary>
        public static string FileSelectedOpeningFamilyNames = "SelectedOpeningFamilyNames_{0}.xml";

        public static string ParameterWidth = "Width";
        public static string ParameterHeight = "Height";
        public static string ParameterDiameter = "Diameter";
        public static string ParameterDepth = "Depth";
        public static string ParameterElevation = "CO_Elevation";
        public static string ParameterDateCreated = "CO_DateCreated";
        public static string ParameterUserName = "CO_UserName";
        public static string ParameterShape = "CO_Shape";
        public static string ParameterApproval = "CO_Approval";
        public static string ParameterExportStatus = "CO_ExportStatus";
    }
}

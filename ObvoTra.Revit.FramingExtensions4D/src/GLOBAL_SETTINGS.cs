namespace ObvoTra.Revit.FramingExtensions4D
{
    /// <summary>
    /// User settings shared by the framing tools.
    /// </summary>
    public static class GLOBAL_SETTINGS
    {
        /// <summary>
        /// Shows every node and tab of the configuration trees, whatever the host or the settings hide.
        /// </summary>
        public static bool OPEN_ALL_TREE = false;

        /// <summary>
        /// How much of the smart dimensions settings the user is shown.
        /// </summary>
        public static UserProficiencyLevel UserProficiencySmartDimensions = UserProficiencyLevel.Advanced;
    }

    /// <summary>
    /// How much of a tool's settings the user is shown.
    /// </summary>
    public enum UserProficiencyLevel
    {
        NoprofiencyAtAll,
        Advanced
    }
}

namespace ObvoTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Errors of the add-in's global setup that stop its commands before they start.
    /// </summary>
    public static class GlobalErrorHandler
    {
        /// <summary>
        /// The suite records no setup errors here: its start either completes or throws.
        /// </summary>
        public static bool HaveGlobalErrors() => false;
    }
}

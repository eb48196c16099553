namespace ObvoTra.Licensing
{
    /// <summary>
    /// The suite's licence check, answered by the outside licensing service.
    /// </summary>
    public static class Licenses
    {
        /// <summary>
        /// Runs the caller's licensing check, then asks the licensing service whether the licence is valid.
        /// </summary>
        public static bool IsSpLicenceValid(System.Action checkSoftwarePotentialLicencing)
        {
            checkSoftwarePotentialLicencing?.Invoke();
            return LicensingService.LicenceServer.IsLicenceValid(typeof(Licenses).Assembly.GetName().Name);
        }

        /// <summary>
        /// Runs the tool only when the licence is valid.
        /// </summary>
        public static void LaunchProtectedTool(System.Action tool)
        {
            LicencingValidation.StartIfValid(tool, null);
        }

        /// <summary>
        /// Stops the Pro edition's path when the service refuses the CutOpening Pro licence.
        /// </summary>
        public static void CheckForCutOpeningProLicense()
        {
            if (!LicensingService.LicenceServer.IsLicenceValid("CutOpeningPro"))
            {
                throw new System.UnauthorizedAccessException("The CutOpening Pro licence is not valid.");
            }
        }
    }
}

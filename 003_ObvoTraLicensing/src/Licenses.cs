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
    }
}

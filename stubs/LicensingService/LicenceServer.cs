// Stand-in for the outside licensing service that the suite's licence check asks. The service cannot
// be had here, so this stand-in always refuses: no licence is ever valid.
namespace LicensingService
{
    public static class LicenceServer
    {
        /// <summary>Asks the service whether the product's licence is valid; the stand-in always answers no.</summary>
        public static bool IsLicenceValid(string productName) => false;
    }
}

using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// The add-in package that is running, as its messages and undo entries name it.
    /// </summary>
    public static class CurrentPackage
    {
        public static PackageComponent Component { get; } = new PackageComponent();
    }

    /// <summary>
    /// The running component of the package.
    /// </summary>
    public class PackageComponent
    {
        public string DisplayName => ConfigAppDomain.GetComponentDisplayName();
    }
}

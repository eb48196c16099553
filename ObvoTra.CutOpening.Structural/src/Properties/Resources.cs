using System.Resources;

namespace ObvoTra.CutOpening.Structural.Properties
{
    /// <summary>
    /// The add-in's own resources: the product names under which it keeps its application data.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager Manager = new ResourceManager(typeof(Resources));

        internal static string ApplicationData_ProductE98 => Manager.GetString(nameof(ApplicationData_ProductE98));

        internal static string ApplicationData_SubProductE98 => Manager.GetString(nameof(ApplicationData_SubProductE98));
    }
}

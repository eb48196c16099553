using System;
using System.IO;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// The add-in's library: installed beside its assembly, with the shared files at its root and the families
    /// in one folder per unit system.
    /// </summary>
    public static class LibraryUtilities
    {
        /// <summary>
        /// The library folder; a relative location is taken from the folder the assembly was installed in
        /// (its code base, not a shadow copy).
        /// </summary>
        public static string GetInstalledLibraryLocation(string componentLibraryLocation)
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(LibraryUtilities).Assembly.CodeBase).LocalPath), componentLibraryLocation);
        }

        /// <summary>
        /// The library root, or with <paramref name="unitSystemFolder"/> its folder for the unit system ("Metric" or "Imperial").
        /// </summary>
        public static string GetLibraryLocation(DisplayUnit unitSystem, string installedLibraryLocation, bool unitSystemFolder)
        {
            return unitSystemFolder ? Path.Combine(installedLibraryLocation, unitSystem == DisplayUnit.METRIC ? "Metric" : "Imperial") : installedLibraryLocation;
        }
    }
}

/*
 * Finds where Cut Opening configuration files are kept and checks that the place exists. The
 * active location comes from a paths controller seeded with a per-user default under the
 * application data folder, and falls back to that default if the lookup throws.
 * ValidateActiveLocation checks the resolved directory and, if it is missing, shows a write-access
 * paths dialog.
 */
using Ac.Mui;
using ObvoTra.CommonControls.Services;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryPath.View;
using ObvoTra.LoggingUtility;
using ObvoTra.Repository.Repositories;
using ObvoTra.Utilities;
using System;
using System.IO;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    public class ConfigManagerCutOpening
    {
        public static string GetCOConfigurationsFolderPath()
        {
            try
            {
                return ConfigurePathsController.Create()
                                        .SetInitialPersonalPath(GetConfigurationsFolderPath())
                                        .GetActiveLocation();
            }
            catch (Exception) { }
            // Reached only when the controller lookup throws, so callers still get the per-user
            // default path.
            return GetConfigurationsFolderPath();
        }

        /// <summary>
        /// Returns the directory where all configuration files must be stored (for current user). 
        /// </summary>
        public static string GetConfigurationsFolderPath()
        {
            // Only builds the path; this method does not create the directory.
            return Path.Combine(Utilities.AppDomainUtils.ApplicationData.GetApplicationDataAndToolFolder(),
                                "Configurations");
        }

        /// <summary>
        /// Invokes a Configure Paths dialog.
        /// </summary>
        public static bool? InvokeConfigurePaths()
        {
            return new ConfigurePathsShower()
                                    .SetHelpUrl(null)
                                    .SetMainOuterGroupBoxHeader(Localization.GetString("labelSelectWhereToStoreCutOpeningConfigFiles", "Select where to store Cut Opening configuration files"))
                                    .SetInitialPersonalPath(GetConfigurationsFolderPath())
                                    .SetAccessMode(AccessType.Write)
                                    .ShowDialog();
        }

        /// <summary>
        /// Determines whether the active configuration path exists (opens configuration paths window for the user otherwise).
        /// </summary>
        public static bool ValidateActiveLocation()
        {
            try
            {
                if (InputOutputUtilities.DirectoryExists(GetCOConfigurationsFolderPath()))
                    return true;

                // A null dialog result counts as failure, and the directory is not checked again
                // after the dialog closes.
                return InvokeConfigurePaths() ?? false;
            }
            catch (Exception ex)
            {
                // The error is logged and then reported as an invalid location by the false below.
                Logger.WriteLine("Unexpected error during configurations active location check", ex);
            }
            return false;
        }
    }
}

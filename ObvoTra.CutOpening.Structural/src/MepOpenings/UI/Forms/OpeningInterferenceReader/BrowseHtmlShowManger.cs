/*
 * Builds and opens a modeless Revit window for browsing interference files with a detailed report.
 * ShowReadHtmlForm creates one core manager, which the window, its HTML parser and its pairs
 * parser all share. It gives the window the library location and the caller's reader callback,
 * sets the Revit owner, the executor, the document-changing helper and the help command, and then
 * shows the window. The window is kept in a static field until its Closed event disposes its task
 * executor and clears that field.
 */
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.Common.Excecutors.Abstraction;
using ObvoTra.Common.Excecutors.Implementations;
using ObvoTra.Common.UI;
using ObvoTra.CutOpening.Structural.BuisnessLogic.OpeningCore;
using ObvoTra.CutOpening.Structural.Commands;
using ObvoTra.CutOpening.Structural.Validity;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.HtmlInterferenceReader;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.CollectionsByConfigs;
using ObvoTra.CutOpening.Structural.Services.TableBuilderHelper;
using System;
using ObvoTra.Utilities;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.OpeningInterferenceReader
{
    public class BrowseHtmlShowManger
    {
        // =====================
        //    Private fields
        // ---------------------
        private UIApplication revitApp;

        //--------------
        private string _libraryLocation;

        protected bool CanShowForm;
        private bool Closed;

        /// <summary>
        /// Static, so it holds at most one window for all instances of this class. It is null when
        /// no window was built, when building one failed, or after the window has closed.
        /// </summary>
        public static BrowseInterferenceFileWithDetailedReportExec fBIF;

        #region == Constructors ==
        public BrowseHtmlShowManger(UIApplication uiApp, string libLocation)
        {
            this.revitApp = uiApp;
            this._libraryLocation = libLocation;
        }
        #endregion == Constructors ==

        /// <summary>
        /// Running Form Block
        /// </summary>
        /// <returns></returns>
        public Result ShowReadHtmlForm(Action<UIApplication, ModelDataAnalyzer, ConfigurationVM, string, string> invokeReaderAction)
        {
            // Show does not block, so a shown window returns Cancelled. An exception while building
            // the window is shown to the user, the window is dropped so that the next run can open
            // one, and the result is Failed.
            Result retVal = Result.Cancelled;

            try
            {
                // Reset for each new window and set back to true by Fbif_Closed.
                Closed = false;
                CoBimCoreManager coCore = new CoBimCoreManager(revitApp);

                // The same coCore instance goes to the window and to both parsers, so they all
                // work against one core manager.
                fBIF = new BrowseInterferenceFileWithDetailedReportExec(
                                            coCore,
                                        new MepHtmlParser(coCore),
                                        new NewPairsParser(coCore));
                fBIF.LibraryLocation = this._libraryLocation;
                fBIF.InvokeReaderAction = invokeReaderAction;

                // The owner is set before InitData and Show, so the window opens already attached
                // to Revit.
                RevitOwnerWindowHandler.SetOwner(fBIF);
                fBIF.InitData(this.revitApp, new ActionExecutor(this.revitApp));
                // The helper is built with the window and the application, and no reference to it
                // is kept here.
                new ModlessWindowDocumentChangingHelper(fBIF, revitApp);

                WindowHelpCommand.SetWindowHelpCommand(fBIF, EHelpWeb.GetHelpURL());
                // The handler is attached before Show, so closing the window always runs
                // Fbif_Closed.
                fBIF.Closed += Fbif_Closed;
                fBIF.Show();
            }
            catch (Exception ex)
            {
                fBIF = null;
                retVal = Result.Failed;
                MessageBoxUtilities.ShowMessage(ex.Message, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return retVal;
        }

        private void Fbif_Closed(object sender, EventArgs e)
        {
            // The executor was supplied through InitData above, so it is disposed here before the
            // static reference is dropped.
            fBIF.TaskExecutor.Dispose();
            Closed = true;
            fBIF = null;
        }


    }
}

/*
 * Runs one add-in command inside Revit. It checks the license, sets language and app domain
 * settings, and seeds per-user configuration and shared parameter files from the installed
 * library. It then dispatches on the action key to a form or operation. A transaction group spans
 * the run, with an outer transaction inside it; branches that open modeless windows or start their
 * own transactions commit the outer one first. After dispatch the outer transaction is committed
 * or rolled back by the Result the branch returned, and the group is assimilated on Succeeded or
 * rolled back otherwise. uiApp and action are read throughout the run, so both must be set before
 * Start.
 */
using System;
using System.IO;
using Autodesk.Revit.Attributes;
using Extensions = ObvoTra.Wpf.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using ObvoTra.ElementUtils;
using ObvoTra.CutOpening.Structural.MepOpenings.Analyzers;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Models;
using ObvoTra.CutOpening.Structural.Models.Collections;
using System.Collections.Generic;
using ObvoTra.Repository.Repositories.Settings;
using ObvoTra.Repository.Common;
using ObvoTra.Repository.Helpers;
using System.Linq;
using ObvoTra.Utilities;
using ObvoTra.LicensingController.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.Utilities.AppDomainUtils;
using ObvoTra.CutOpening.Structural.Forms.NumeratorForm;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.BatchInsertOpening;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.OpeningInterferenceReader;

using tuple = System.Tuple;
using System.Windows.Forms;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.ModelCreators;
using ObvoTra.CutOpening.Structural.MepOpenings.Models;
using ObvoTra.ElementUtils.Analyzers;
using ObvoTra.ElementExtentions;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.CutOpening.Structural.Persistance.DampersMapping;
using ObvoTra.CutOpening.Structural.Forms.ProVersion.MoveFamilies;
using ObvoTra.CutOpening.Structural.Forms.ProVersion.MoveSchedule;
using ObvoTra.CutOpening.Structural.Forms.ProVersion.TiesAndRebars;
using ObvoTra.Common.Caching;
using ObvoTra.BimRevit.Common.Managers;
using ExtensionsElementManagerClass = ObvoTra.ElementExtentions.ElementManager;
using ObvoTra.Wpf.Controls.Converters;
using ObvoTra.Licensing;
using ObvoTra.ElementExtentions.NotifierMessageDialog;
using ObvoTra.CutOpening.Structural.FailureHandling;
using ObvoTra.CutOpening.Structural.Services.Providers;
using ObvoTra.CommonControls.UI.DialogService;
using ObvoTra.Revit.Extentions.Utilities;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.WPF;
using ObvoTra.CutOpening.Structural.Forms.DamperUI;
using ObvoTra.MepUtils;
using System.Data;
using System.Security.Cryptography;
using ObvoTra.Utilities.Extensions;
using ObvoTra.Wpf.Controls;
using ObvoTra.ElementExtentions.Controls.\u0412IDControl;
using ObvoTra.ElementExtentions.Controls.BidDataGrid;
using ObvoTra.ElementExtentions.Controls.BidDataGrid.Providers;
using ObvoTra.CutOpening.Structural.Forms.MenuControllers;
using ObvoTra.ElementExtentions.Controls.\u0412IDControl.CellValidators;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpenings;
using System.Dynamic;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpening.ViewModels;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.Revit.Extentions;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpening.Views;
using ObvoTra.Common.Excecutors.AppDomainBasedStatic;

namespace ObvoTra.CutOpening.Structural
{
	class Core
	{
		/// <summary>
		/// Outcome of the run. StartProtected sets it to Failed before dispatch, and each branch
		/// overwrites it with its own result.
		/// </summary>
		public Result Result;
		public UIApplication uiApp = null;
		/// <summary>
		/// Receives the text of an exception that escapes the dispatch in StartProtected; otherwise
		/// it is left unchanged.
		/// </summary>
		public string message = null;
		public ElementSet elements;
		/// <summary>
		/// Key that chooses the branch in StartProtected. A key that matches no case leaves Result
		/// at Failed. On success it also selects the localized name of the transaction group.
		/// </summary>
		public string action = null;
		public string actionParam = null;
		/// <summary>
		/// Outer transaction of the command. When it is null at start, StartProtected creates it
		/// with the failure preprocessor. It is started only while uninitialized, and most branches
		/// commit it before opening forms that run their own transactions.
		/// </summary>
		public Transaction currentTransaction = null;
		/// <summary>
		/// Spans the whole command. It is assimilated into one undo entry on success and rolled
		/// back otherwise.
		/// </summary>
		TransactionGroup _transactionGroup = null;


		public void Start()
		{
			// StartWithProtection is passed as a delegate, so the rest of the run goes through the
			// licensing call.
			Licenses.LaunchProtectedTool(StartWithProtection);
		}

		public void StartWithProtection()
		{
			// Pro builds run the Pro license check before any setup; other builds go straight on.
			if (GlobalParametersOpenings.IsPro)
			{
				Licenses.CheckForCutOpeningProLicense();
			}

			StartProtected();
		}

		public void StartProtected()
		{
			// Culture and language are set first, so every string and number produced later uses
			// the chosen language and an English decimal format. "en" is the fallback language
			// key.
			Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
			Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
			Ac.Mui.Utils.Culture.SetEnglishDecimalNumberFormat();

			// The app domain receives the language, product names, help address and display name
			// before later calls read them. One such call is the component name used as the title
			// in HandleUnhandledException.
			ConfigAppDomain.InitAppDomain(Ac.Mui.Localization.Language, Properties.Resources.ApplicationData_ProductE98,
				Properties.Resources.ApplicationData_SubProductE98, Commands.EHelpWeb.GetHelpURL(), CurrentPackage.Component.DisplayName);

			ConfigAppDomain.SetComponentName(CurrentPackage.Component.Definition.Name);
			ConfigAppDomain.SetComponentLibaryPath(Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation));
			ConfigAppDomain.SetValue("ObvoTra.Revit.Extentions.UseCurrentSharedFile", "true");



			//global exception handler
			System.Windows.Forms.Application.ThreadException -= OnGuiUnhandedException;
			// The handler is removed before it is added, so repeated runs in the same session keep
			// exactly one subscription instead of showing each message several times.
			System.Windows.Forms.Application.ThreadException += OnGuiUnhandedException;
			// Library folder for the active document's display unit system. It needs an active
			// document, as does the rest of this method.
			var library = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), false);
			// Shared parameter file in the per-user tool data folder. It may not exist yet; it is
			// copied or created further down.
			string commonSharedParameterFileLocation = Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), GlobalParametersOpenings.FileT4RCutOpeningSharedParameters);


			// Seeding runs before the configuration check below, and before any transaction is
			// opened.
			OnAppStart(library, commonSharedParameterFileLocation);

			// Failed is the default. An action that matches no case, or a branch that throws
			// before assigning, ends with the transaction and the group rolled back.
			Result = Result.Failed;

			MepOpenings.MepOpeningsConfig.ConfigClassesVM.ConfigurationVM config = null;

			// These four actions run without a loaded configuration, so config stays null for
			// them.
			if (action != "cOpeningsConfiguration"
				&& action != "cFireDumpersMappingConfig" 
				&& action != "commandInsertUpdateFireDampers"
				&& action != "commandInsertStructuralOpenings")
			{
				if (GlobalParametersOpenings.IsPro)
				{
					config = MepOpenings.MepOpeningsConfig.ConfigClassesVM.ConfigurationVM.GetCurrentConfig();
					// A Pro run needs a saved configuration other than the placeholder entry.
					// Without one the user is told to configure, and the command ends as Cancelled
					// before any transaction or group is opened.
					if (config == null || config.ConfigurationName == "-- Select Configuration --")
					{
						MessageBoxService.Show(CutOpeningMui.GetString("messagePleaseRunConfiguration"), CurrentPackage.Component.DisplayName, MessageDialogResult.Ok, MessageDialogIcon.Information, null);
						Result = Result.Cancelled;
						return;
					}
				}
				else
				{
					// Free builds use a fresh configuration with modeless dialogs turned on, so
					// the branches below take the modeless path.
					config = new ConfigurationVM();
					config.MainSettings = new MainSettingsVM();
					config.MainSettings.UseModelessDialogs = true;
				}
			}

			// Returns with Result still Failed and before any group or transaction exists, so
			// there is nothing to roll back.
			if (Revit.Extentions.Utilities.GlobalErrorHandler.HaveGlobalErrors())
			{
				return;
			}

			Ac.Mui.Localization.DebugMode = false;



			// The group wraps every transaction the branch commits, so the whole command is kept
			// or undone as one.
			_transactionGroup = new TransactionGroup(uiApp.ActiveUIDocument.Document);
			_transactionGroup.Start(CurrentPackage.Component.DisplayName);

			// A transaction assigned before the call is reused as is. A new one gets the failure
			// preprocessor and clears failures after a rollback.
			if (currentTransaction == null)
			{
				currentTransaction = new Transaction(uiApp.ActiveUIDocument.Document);
				var failureHandlingOptions = currentTransaction.GetFailureHandlingOptions();
				failureHandlingOptions.SetFailuresPreprocessor(new FailureHandlingPreprocessor(uiApp));
				failureHandlingOptions.SetClearAfterRollback(true);
				currentTransaction.SetFailureHandlingOptions(failureHandlingOptions);
			}

			// Started only while uninitialized, so a reused transaction that is already running is
			// not started twice.
			if (currentTransaction.GetStatus() == TransactionStatus.Uninitialized)
			{
				currentTransaction.Start(CurrentPackage.Component.DisplayName);
			}

            // Called while the outer transaction is open.
            ObvoTra.Revit.Extentions.Common.REX.RevitExtensionsDynamicUpdate.TurnOffRevitExtensionsDynamicUpdate(uiApp.ActiveUIDocument.Document);

			try
			{
				// The library copy is used only when the user file is missing, and with no library
				// copy an empty file is created. An existing user file is left as it is in both
				// cases, and I/O errors are ignored.
				string libraryFileLocation = Path.Combine(library, GlobalParametersOpenings.FileT4RCutOpeningSharedParameters);
				if (File.Exists(libraryFileLocation))
				{
					if (!File.Exists(commonSharedParameterFileLocation))
					{
						File.Copy(libraryFileLocation, commonSharedParameterFileLocation, true);
					}
				}
				else
				{
					if (!File.Exists(commonSharedParameterFileLocation))
					{
						File.Create(commonSharedParameterFileLocation).Dispose();
					}
				}
			}
			catch
			{

			}

			
			try
			{
				switch (action)
				{
					// Menu errors are swallowed and Result stays Failed, so the outer transaction
					// and the group are rolled back. The path method itself is passed as a
					// delegate.
					case "cSmartDimensions":
						try
						{
							Revit.FramingDimensioning.Plugin.Providers.SmartDimensionsAsyncMainViewVM.ShowSmartDimensionsMovableMenu(DimensionsCofigurationPath, uiApp);
						}
						catch (Exception)
						{

						}
						break;

					case "cOpeningsConfiguration":
						Result = ConfigurationWPF();
						break;

					case "cStructuralOpeningsConfig":
						Result = StructuralConfigurationWPF();
						break;

					// With modeless dialogs, the task executor is pointed at the reader's queue
					// and the outer transaction is committed, so the modeless window edits the
					// document through its own transactions. A failed commit is ignored.
					case "commandReadElements":
						if (config != null && config.MainSettings.UseModelessDialogs)
						{
							TaskExecutor.SetModellesTaskExecutor(ReaderShowManger.EnqueueTask, ReaderShowManger.ModelessDomainName);
							try
							{
								currentTransaction.Commit();
							}
							catch { }
						}
						Result = ReadInterferenceDataElementsWithReportModelles();
						break;

					// In free builds config is cleared after the executor is set, so
					// InsertModifyOpenings receives null. The modeless choice was already taken
					// from the default configuration.
					case "cOpenings":
						if (config != null && config.MainSettings.UseModelessDialogs)
						{
							TaskExecutor.SetModellesTaskExecutor(InsertModifyOpeningsShowManger.EnqueueTask, InsertModifyOpeningsShowManger.ModelessDomainName);
							try
							{
								currentTransaction.Commit();
							}
							catch { }
						}
						if (GlobalParametersOpenings.IsFree)
						{
							config = null;
						}
						Result = InsertModifyOpenings(config);
						break;


					case "cDeleteAllOpenings":
						Result = DeleteAllOpenings();
						break;

					// Uses the same executor as cOpenings because OpeningsRevision opens the same
					// insert/modify form, with the revision flag set.
					case "commandMepOpeningsRevision":
						if (config != null && config.MainSettings.UseModelessDialogs)
						{
							TaskExecutor.SetModellesTaskExecutor(InsertModifyOpeningsShowManger.EnqueueTask, InsertModifyOpeningsShowManger.ModelessDomainName);
							try
							{
								currentTransaction.Commit();
							}
							catch { }
						}
						Result = OpeningsRevision(config);
						break;

					// Committed without any configuration check because JoinUnjoinOpenings starts
					// its own transaction through the manager.
					case "CommandJoinUnjoinOpenings":
						try
						{
							currentTransaction.Commit();
						}
						catch { }
						Result = JoinUnjoinOpenings(config);
						break;

					case "cStructuralOpenings":
						if (config != null && config.MainSettings.UseModelessDialogs)
						{
							TaskExecutor.SetModellesTaskExecutor(Forms.StructuralOpenings.StructuralOpeningsShowManger.EnqueueTask, StructuralOpeningsShowManger.ModelessDomainName);
							try
							{
								currentTransaction.Commit();
							}
							catch { }
						}
						Result = InsertUpdateStructuralOpenings(config);
						break;

					// config is always null for this action. The outer transaction is committed
					// before the mapping form opens.
					case "cFireDumpersMappingConfig":
						try
						{
							currentTransaction.Commit();
						}
						catch { }
						Result = ConfigureDampersByMappingTypes(uiApp);
						break;

					// The modeless executor is set without checking config, which is null for this
					// action.
					case "commandInsertUpdateFireDampers":
						TaskExecutor.SetModellesTaskExecutor(ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger.EnqueueTask, ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger.ModelessDomainName);
						try
						{
							currentTransaction.Commit();
						}
						catch { }

						Result = InsertUpdateFireDampersWithReport();
						break;

					// The view's commands open their own transactions through the controller's
					// document holder, so the outer transaction is closed before it opens.
					case "ShowOpenings":
						try
						{
							currentTransaction.Commit();
						}
						catch { }
						Result = ShowOpenings(config);
						break;
				}

				// Hidden after every branch, whether or not the branch showed progress.
				ObvoTra.ProgressBar.Progress.Hide();

				try
				{
					// Only a transaction still in the Started state is closed here; branches that
					// already committed it are skipped. Succeeded commits it, and any other result
					// rolls it back.
					if (Result == Result.Succeeded)
					{
						if (currentTransaction != null && currentTransaction.GetStatus() == TransactionStatus.Started)
						{
							currentTransaction.Commit();
						}
					}
					else
					{
						if (currentTransaction != null && currentTransaction.GetStatus() == TransactionStatus.Started)
						{
							currentTransaction.RollBack();
						}
					}
				}
				catch
				{

				}

				// On success the group is renamed with the localized text of the action key,
				// except for the three listed keys, which keep the display name given at start.
				// The group is then merged into one undo step. Any other result rolls the group
				// back, and that also undoes transactions committed inside it. For example, a
				// cOpenings run that returns Cancelled undoes the outer transaction it committed
				// before the form opened.
				if (Result == Result.Succeeded)
				{
					try
					{
						if (action != "AddOpenings" && action != "ReadElements" && action != "ShowOpenings")
						{
							_transactionGroup.SetName(CutOpeningMui.GetString(action));
						}
						_transactionGroup.Assimilate();
					}
					catch
					{

					}
				}
				else
				{
					try
					{
						_transactionGroup.RollBack();
					}
					catch
					{

					}
				}


			}
			catch (Exception ex)
			{
				// Reached only when an exception escapes the dispatch. Its text becomes the command's
				// message and the progress window is hidden. The transaction is rolled back in either
				// the Started or the Proceed state, then the group, so a failed command leaves no
				// partial change in the document.
				message = ex.Message;
				ObvoTra.ProgressBar.Progress.Hide();
				if (currentTransaction.GetStatus() == TransactionStatus.Started || currentTransaction.GetStatus() == TransactionStatus.Proceed)
				{
					try
					{
						currentTransaction.RollBack();
					}
					catch
					{
					}
				}

				try
				{
					_transactionGroup.RollBack();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Smart dimensions configuration folder inside the openings configuration folder. It is
		/// passed as a delegate to the movable menu and is the copy target in
		/// CopyDimensionsConfigurationFiles.
		/// </summary>
		private static string DimensionsCofigurationPath()
		{
			return Path.Combine(MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), Revit.FramingExtensions4D.GLOBAL_PARAMETERS.SDIM_CONFS_FOLDER_NAME);
		}

		/// <summary>
		/// Returns the same folder as DimensionsCofigurationPath, exposed publicly.
		/// </summary>
		public static string GetPathWithoutMetricImperialPrefix()
		{
			return Path.Combine(MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), Revit.FramingExtensions4D.GLOBAL_PARAMETERS.SDIM_CONFS_FOLDER_NAME);
		}

		/// <summary>
		/// Settings subfolder of the smart dimensions configuration folder.
		/// </summary>
		public static string GetSmartDimnsionsInSmartAssembliesAppSettingsPath()
		{
			return Path.Combine(MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), Revit.FramingExtensions4D.GLOBAL_PARAMETERS.SDIM_CONFS_FOLDER_NAME, "Settings");
		}

		/// <summary>
		/// Pro builds also seed the openings configurations. The family names config and the
		/// dimensions configurations are prepared for every build.
		/// </summary>
		private void OnAppStart(string libaryLocation, string sharedFileLocation)
		{

            if (GlobalParametersOpenings.IsPro)
            {
                CopyConfigurationFiles(libaryLocation, sharedFileLocation);
            }

            CopyFamilyNamesConfig(libaryLocation);
			CopyDimensionsConfigurationFiles(libaryLocation);
		}

		/// <summary>
		/// Copies the smart dimensions configurations of the library for the document's unit system into the
		/// folder the movable menu reads, only when no file of that name exists there, so user edits are
		/// kept. Errors are ignored.
		/// </summary>
		private void CopyDimensionsConfigurationFiles(string libraryPath)
		{
			try
			{
				string configurationsFolder = DimensionsCofigurationPath();
				Directory.CreateDirectory(configurationsFolder);
				string unitLibrary = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, libraryPath, true);
				// The source is the dimensions folder under Configs in the unit library, and only
				// .xml files are taken.
				foreach (string file in Directory.GetFiles(Path.Combine(unitLibrary, "Configs", Revit.FramingExtensions4D.GLOBAL_PARAMETERS.SDIM_CONFS_FOLDER_NAME), "*.xml"))
				{
					string fullFileName = Path.Combine(configurationsFolder, Path.GetFileName(file));
					if (!File.Exists(fullFileName))
					{
						File.Copy(file, fullFileName);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Makes sure the configurations folder exists, then opens the family names config for the
		/// document's unit system. Errors are ignored.
		/// </summary>
		private void CopyFamilyNamesConfig(string libraryPath)
		{
			try
			{
				string configurationsFolder = MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath();
				if (!Directory.Exists(configurationsFolder))
				{
					Directory.CreateDirectory(configurationsFolder);
				}

				SelectedOpeningFamilyNames.OpenConfig(configurationsFolder, uiApp.ActiveUIDocument.Document.DisplayUnitSystem);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Seeds the user configurations folder with each library configuration that is missing
		/// there. Files are matched by name, so existing user configurations are kept.
		/// </summary>
		private void CopyConfigurationFiles(string libraryPath, string sharedFileLocation)
		{
			try
			{
				SerializedTypeProvider serializeObjectToFile = new SerializedTypeProvider(Path.Combine(libraryPath, "Configs"));
				// Reads and deserializes the configurations under Configs in the library. A null
				// or empty result skips all further work.
				List<DeserializedObjectFromFile<ConfigurationVM>> fileConfigs = serializeObjectToFile.GetObjectsAndFileInfoFromPath<ConfigurationVM>(true);
				if (!CollectionUtils.IsNullOrEmptyIList(fileConfigs))
				{
					string configurationsFolder = MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath();
					if (!Directory.Exists(configurationsFolder))
					{
						Directory.CreateDirectory(configurationsFolder);
					}

					foreach (DeserializedObjectFromFile<ConfigurationVM> config in fileConfigs)
					{
						// Each file has its own try block, so one failing file does not stop the
						// rest.
						try
						{
							string fileName = Path.GetFileName(config.FileInformation.Name);
							string fullFileName = Path.Combine(configurationsFolder, Path.GetFileName(fileName));
							if (!File.Exists(fullFileName))
							{
								// DefaultConfiguration.xml is not copied. Instead, its
								// deserialized object gets the user shared parameter file path, is
								// persisted, and the loop moves on. When it has no main settings,
								// nothing is written for it.
								if (fileName == "DefaultConfiguration.xml")
								{
									try
									{
										if (config.Item.MainSettings != null)
										{
											config.Item.MainSettings.SharedParametersPath = sharedFileLocation;
											config.Item.Persist();
										}
										continue;
									}
									catch { continue; }
								}

								File.Copy(config.FileInformation.FullName, fullFileName, true);
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Attached to the WinForms thread exception event in StartProtected.
		/// </summary>
		public static void OnGuiUnhandedException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			HandleUnhandledException(e.Exception);
		}

		/// <summary>
		/// Displays a message box for unhandled exceptions
		/// </summary>
		/// <param name="o"> Contains the exception information</param>
		private static void HandleUnhandledException(object o)
		{
			// Only UnauthorizedAccessException shows a warning, titled with the component name set
			// in StartProtected. Other exceptions, and an argument that is not an exception, show
			// nothing.
			Exception ex = o as Exception;

			if (ex is UnauthorizedAccessException)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, ConfigAppDomain.GetComponentName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}
		}


		/// <summary>
		/// Checks three things in order: hosting element types across documents, damper types in
		/// the active document, and their grouping by connector shape. Each empty result hides
		/// progress and shows its own message. Returns Succeeded only when the form closes with OK;
		/// every other path returns Failed, including an exception, whose text is shown. Also
		/// serves as the edit function of the damper browse dialog.
		/// </summary>
		internal static Result ConfigureDampersByMappingTypes(UIApplication uiApplication)
		{
			try
			{
				ProgressUtilities.Show(CutOpeningMui.GetString("messageProcessingFormTitle"));

				var ductAcessories = DampersUtils.ElementTypeCollector.GetValidHostingElementTypesFromAllDocuments(uiApplication.ActiveUIDocument.Document);
				if (!CollectionUtils.IsNullOrEmptyIList(ductAcessories))
				{
					var ductAccessoryTypes = DamperUtils.GetDamperElementTypes(uiApplication.ActiveUIDocument.Document);

					if (!CollectionUtils.IsNullOrEmptyIList(ductAccessoryTypes))
					{
						Dictionary<ConnectorProfileType, List<Element>> groupedDampersByConnectorShape = DamperUtils.GroupDampersByShape(ductAccessoryTypes);

						if (!CollectionUtils.IsEmpty(groupedDampersByConnectorShape))
						{
							using (FormDampersConfiguration bd = new FormDampersConfiguration())
							{
								bd.Icon = MainWindowIconProvider.GetIcon();
								bd.bidData.OKClick += bd.bidData_OkClick;
								bd.Name = GlobalParametersOpenings.FormNameDampersConfiguration;


								List<MappingColumnData> mapColumns = new List<MappingColumnData>();
								// Adds one mapping column per connector shape, named after the
								// enum value. For example, a Round group gives a column named
								// Round that holds the mapping info built from those types.
								foreach (KeyValuePair<ConnectorProfileType, List<Element>> shapeDampers in groupedDampersByConnectorShape)
								{
									var colData = new DataColumn(Enum.GetName(typeof(ConnectorProfileType), shapeDampers.Key), typeof(MappingElementInfo));
									var map = MappingElementInfo.CreateMappingElementsInfo(shapeDampers.Key, shapeDampers.Value);
									MappingColumnData mc = new MappingColumnData(colData, map);
									mapColumns.Add(mc);
								}

								bd.bidData.MappingColumnsData = mapColumns;
								bd.bidData.ButtonSelectCategories.Visible = false; //when there are other families, they are not our concern. We're changing ducts, remember?
								bd.Text = CutOpeningMui.GetString("cFireDumpersMappingConfig");
								bd.bidData.LibraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApplication.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);
								bd.bidData.AllowMultiCategory = true;
								bd.bidData.DocumentHolder = new DocumentContainer(uiApplication, false, true);
								// The pseudo UID column is hidden, and each shape column is added
								// to the visible columns.
								bd.bidData.BidDataHolder.HiddenColumns = new List<string>()
								{
									"COPseudoUID"
								};

								if (!CollectionUtils.IsNullOrEmptyIList(mapColumns))
								{
									bd.bidData.BidDataHolder.AdditionalVisibleColumns = mapColumns.Select(x => x.AdditionalColumn.ColumnName).ToList();
								}
								bd.bidData.BidDataHolder.DocumentHolder = bd.bidData.DocumentHolder;

								var categories = CategoryUtils.ExtractAvailableCategoriesFromElements(ductAcessories);
								// Predefined categories come from the hosting elements found above
								// and are keyed by their id values.
								bd.bidData.BidDataHolder.PredefinedCategories = new HashSet<long>(categories.Select(x => x.Id.IntOrLong()).ToList());
								bd.bidData.BidDataHolder.FormDefaultGrouping = GlobalParametersOpenings.DefaultInitialDampersConfigurationGrouping();
								bd.bidData.BidDataHolder.FormDefaultParameters = GlobalParametersOpenings.DefaultInitialDampersConfigurationParameters();

								// The commands manager and the content controllers are set before
								// the elements are assigned and the table is built. The stored
								// mapping is applied only after the table exists.
								bd.bidData.InitializeCommandsManager(new BidDataMenuCommands_DampersConfiguration(bd.bidData));
								bd.bidData.InitializeContentControllers(false, false, false, GlobalParametersOpenings.FileSpParameterDampersConfiguration, GlobalParametersOpenings.FileGroupingDampersConfiguration);

								bd.bidData.BidDataHolder.AllElements = ElementExtentions.ElementInfoCS.ConvertElementsToElementInfoCSList(uiApplication.ActiveUIDocument.Document, ductAcessories, true);
								bd.bidData.BidDataHolder.BuildTable(true, false);

								// The mapping already stored in this document fills the initial
								// values of the new shape columns.
								var mappingInfo = MappingPersistance.ReadDampertMappingInfoForDocument(uiApplication.ActiveUIDocument.Document);
								bd.bidData.AddDampersConfigurationColumnsAndFillInitialData(mappingInfo);
								bd.bidData.UpdateTree();
								bd.Icon = MainWindowIconProvider.GetIcon();
								ProgressUtilities.Hide();
								if (bd.ShowDialog() == DialogResult.OK)
								{
									return Result.Succeeded;
								}
							}

						}
						else
						{
							ProgressUtilities.Hide();
							MessageBox.Show(CutOpeningMui.GetString("messageNoDuctAccesoriesWereFound"), CutOpeningMui.GetString("cFireDumpersMappingConfig"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					else
					{
						ProgressUtilities.Hide();
						MessageBox.Show(CutOpeningMui.GetString("messageNoDuctAccesoriesWereFound"), CutOpeningMui.GetString("cFireDumpersMappingConfig"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					ProgressUtilities.Hide();
					MessageBox.Show(CutOpeningMui.GetString("messageNoSupportedHostElements"), CutOpeningMui.GetString("cFireDumpersMappingConfig"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				ProgressUtilities.Hide();
				MessageBox.Show(ex.Message, CutOpeningMui.GetString("cFireDumpersMappingConfig"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			// Reached on every path except OK. Progress is hidden again before Failed is reported.
			ProgressUtilities.Hide();
			return Result.Failed;
		}

		/// <summary>
		/// Deletes every MEP and structural opening recorded as a pair in the document, after a
		/// Yes/No confirmation, then clears both stored pair collections. Returns Succeeded only
		/// when the deletion ran. Answering No, finding no pairs, or an exception gives Cancelled,
		/// and StartProtected then rolls back the group.
		/// </summary>
		public Result DeleteAllOpenings()
		{
			try
			{
				CoBimCoreManager manager = new CoBimCoreManager(uiApp, false);

				List<ElementPair> pairs = ElementPairCollection.ExtractExistingPairsFromDocument(manager.DocH);
				List<ElementPair> structuralPairs = StructuralElementPairCollection.ExtractExistingStructuralPairsFromDocument(manager.DocH);

				if (!CollectionUtils.IsNullOrEmpty(pairs) || !CollectionUtils.IsNullOrEmpty(structuralPairs))
				{
					if (MessageBox.Show(CutOpeningMui.GetString("messageAreYouSureYouWantToDeleteAllOpenings"), CutOpeningMui.GetString("cDeleteAllOpenings"),
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{

						// Pairs are resolved to their elements first, and pairs whose opening
						// element stays null are skipped. For example, of 5 pairs with 2
						// unresolved openings, 3 elements are deleted.
						manager.BimParser.CollectElementsForElementPairs(pairs);
						manager.DocH.CollectElementsForStructuralOpeningElementPairs(structuralPairs);
						List<Element> allOpenings = new List<Element>();
						var listOpenings = pairs?.FindAll(x => x.oElement != null)?.Select(x => x.oElement).ToList();
						if (!CollectionUtils.IsNullOrEmptyIList(listOpenings))
						{
							allOpenings.AddRange(listOpenings);
						}

						var structListOpenings = structuralPairs?.FindAll(x => x.oElement != null)?.Select(x => x.oElement).ToList();
						if (!CollectionUtils.IsNullOrEmptyIList(structListOpenings))
						{
							allOpenings.AddRange(structListOpenings);
						}

						// Elements are deleted first and the stored pair data of both kinds after,
						// so no record is left pointing at a deleted opening.
						DocumentUtils.DeleteElements(allOpenings, uiApp.ActiveUIDocument.Document);
						ElementPairCollection.DeleteElementPairsData(uiApp.ActiveUIDocument.Document);
						StructuralElementPairCollection.DeleteElementPairsData(uiApp.ActiveUIDocument.Document);
						return Result.Succeeded;
					}
				}
				else
				{
					MessageBoxUtilities.ShowMessage(CutOpeningMui.GetString("messageNoInsertedOpenings"), MessageBoxIcon.Asterisk);
				}
			}
			catch { }

			return Result.Cancelled;
		}

		/// <summary>
		/// A form that is already open is brought forward and the command cancels. Family
		/// availability in the unit library is checked next, then the user picks an interference
		/// XML file. If the form data can't be built from that file, the user may pick another.
		/// Answering No, or cancelling the file dialog, ends with Cancelled.
		/// </summary>
		private Result InsertModifyOpenings(ConfigurationVM config)
		{

			if (FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameInsertModifyOpenings))
			{
				return Result.Cancelled;
			}

			string libraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);
			SelectedOpeningFamilyNames familyNames = SelectedOpeningFamilyNames.OpenConfig(MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), uiApp.ActiveUIDocument.Document.DisplayUnitSystem);

			//Extract family names from library, for this selected document
			if (!familyNames.ExtractAvailableFamiliesAndCheckSelected(libraryLocation))
			{
				MessageBox.Show(string.Format(CutOpeningMui.GetString("messageNoFamiliesInLibrary"), libraryLocation), CurrentPackage.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return Result.Cancelled;
			}

			do
			{
				BrowseInterferenceFile browseInterferenceFile = new BrowseInterferenceFile();
				browseInterferenceFile.FileFilter = "XML files (*.xml)|*.xml";
				browseInterferenceFile.HeaderForFileSelection = CutOpeningMui.GetString("labelSelectInterferenceXMLCheckDataFile", "Select XML file from interference check report:");
				if (browseInterferenceFile.ShowDialog() == true)
				{
					string htmlFilePath = browseInterferenceFile.HtmlFilePath;

					InsertModifyOpeningsShowManger insertModifyOpeningShowManger = new InsertModifyOpeningsShowManger(uiApp, config, htmlFilePath);

					if (insertModifyOpeningShowManger.InitFormData(familyNames, libraryLocation, false))
					{
						browseInterferenceFile = null;

						// The form's result becomes the command's result.
						return insertModifyOpeningShowManger.ShowInsertModifyOpeningsForm(false);
					}
				}
				else
				{
					return Result.Cancelled;
				}
			}
			while (MessageBox.Show(CutOpeningMui.GetString("messageSelectAnotherFileQuestion"), CurrentPackage.Component.DisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes);

			return Result.Cancelled;
		}

		/// <summary>
		/// Runs the same guards and family check as InsertModifyOpenings, but with no report file:
		/// an empty path and the revision flag go to the same form.
		/// </summary>
		private Result OpeningsRevision(ConfigurationVM config)
		{
			if (FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameInsertModifyOpenings))
			{
				return Result.Cancelled;
			}

			string libraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);
			SelectedOpeningFamilyNames familyNames = SelectedOpeningFamilyNames.OpenConfig(MepOpenings.MepOpeningsConfig.ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), uiApp.ActiveUIDocument.Document.DisplayUnitSystem);

			//Extract family names from library, for this selected document
			if (!familyNames.ExtractAvailableFamiliesAndCheckSelected(libraryLocation))
			{
				MessageBox.Show(string.Format(CutOpeningMui.GetString("messageNoFamiliesInLibrary"), libraryLocation), CurrentPackage.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return Result.Cancelled;
			}

			InsertModifyOpeningsShowManger insertModifyOpeningShowManger = new InsertModifyOpeningsShowManger(uiApp, config, "");

			if (insertModifyOpeningShowManger.InitFormData(familyNames, libraryLocation, true))
			{
				return insertModifyOpeningShowManger.ShowInsertModifyOpeningsForm(true);
			}

			return Result.Cancelled;
		}


		/// <summary>
		/// Needs a stored damper mapping with at least one element entry; otherwise it warns and
		/// cancels. The browse dialog can reopen the mapping form through EditConfigFunction. When
		/// the dialog is cancelled or the form data can't be built, the result is still Succeeded,
		/// so the group is assimilated.
		/// </summary>
		private Result InsertUpdateFireDampersWithReport()
		{
            if (FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameInsertModifyDampers))
            {
                return Result.Cancelled;
            }

            var mappingInfo = MappingPersistance.ReadDampertMappingInfoForDocument(uiApp.ActiveUIDocument.Document);
			if (mappingInfo != null && !CollectionUtils.IsNullOrEmptyIList(mappingInfo.MappingElementsInfo))
			{
				BrowseInterferenceFileWithReportDampers browseInterferenceFile = new BrowseInterferenceFileWithReportDampers();
				browseInterferenceFile.EditConfigFunction = ConfigureDampersByMappingTypes;
                browseInterferenceFile.HelpUrl = ObvoTra.CutOpening.Structural.Commands.EHelpWeb.GetHelpURL();
                browseInterferenceFile.InitModelDataAnalyzer(uiApp, mappingInfo, ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger.ModelessDomainName);
				if (browseInterferenceFile.ShowDialog() == true)
				{
					string libraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);

					ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger showManger = new ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger(uiApp);

					if (showManger.InitFormData(libraryLocation, browseInterferenceFile.ModelData, browseInterferenceFile.MappingConfiguration, browseInterferenceFile.HtmlFilePath))
					{
						browseInterferenceFile = null;
						return showManger.ShowInsertModifyOpeningsForm();
					}
				}

				return Result.Succeeded;
			}
			else
			{
				MessageBoxService.Show(CutOpeningMui.GetString("messageMappingElementsNotFound"), CutOpeningMui.GetString("commandInsertDuctAccesories"), MessageDialogResult.Ok, MessageDialogIcon.Warning);
				return Result.Cancelled;
			}
		}


		/// <summary>
		/// Opens the damper form from library data alone, with no mapping or report file. Returns
		/// Succeeded when the form data can't be built.
		/// </summary>
		private Result InsertUpdateFireDampers()
		{
			if (FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameInsertModifyDampers))
			{
				return Result.Cancelled;
			}

			string libraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);
			ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger showManger = new ObvoTra.CutOpening.Structural.Forms.DamperUI.InsertModifyDampersShowManger(uiApp);

			if (showManger.InitFormData(libraryLocation))
			{
				return showManger.ShowInsertModifyOpeningsForm();
			}
			return Result.Succeeded;
		}


		/// <summary>
		/// Guards against a second open form, and returns Cancelled when the form data can't be
		/// built from the library.
		/// </summary>
		private Result InsertUpdateStructuralOpenings(MepOpenings.MepOpeningsConfig.ConfigClassesVM.ConfigurationVM config)
		{
			if (FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameInsertModifyStructuralOpenings))
			{
				return Result.Cancelled;
			}

			string libraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);
			StructuralOpeningsShowManger showManger = new StructuralOpeningsShowManger(uiApp, config);

			if (showManger.InitFormData(libraryLocation))
			{
				return showManger.ShowInsertModifyStructuralOpeningsForm();
			}
			return Result.Cancelled;
		}

		/// <summary>
		/// Works only on pairs stored in the document. The user's selection among them goes through
		/// a join/unjoin chain inside the manager's own transaction, which is why StartProtected
		/// commits the outer one first.
		/// </summary>
		private Result JoinUnjoinOpenings(ConfigurationVM config)
		{
			CoBimCoreManager manager = new CoBimCoreManager(uiApp);

			List<ElementPair> pairs = ElementPairCollection.ExtractExistingPairsFromDocument(manager.DocH);

			if (!CollectionUtils.IsNullOrEmpty(pairs))
			{
				OpeningsFromSelectionProvider openingsFromSelectionProvider = new OpeningsFromSelectionProvider(pairs, manager);
				List<ElementPair> selectedPairs = openingsFromSelectionProvider.Provide();
				if (!CollectionUtils.IsNullOrEmptyIList(selectedPairs))
				{
					// Opening families are loaded inside this transaction before the inserter and
					// the chain are constructed.
					manager.DocH.StartTransaction(CutOpeningMui.GetString("globalCaptionJoinUnjoinOpenings"), new FailureHandlingPreprocessor(manager.DocH.UiApp));

					CutDocumentManager.LoadOpeningFamilies(manager.DocH.Doc);
					ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.OpeningInserterFactory factory = new ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.OpeningInserterFactory();
					var pairInserter = factory.Construct(manager);

					var chainFactory = new ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain.OpeningJoinUnjoinChainFactory(new ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing.RecalculatedPairProvider(manager, new ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing.PairInfoFillerProvider(manager)), pairInserter);
					var root = chainFactory.Construct(manager);

					// New pairs from the chain are appended to the full stored list and saved
					// before the commit. For example, 10 stored pairs plus 2 produced are saved as
					// 12. When nothing is produced, the transaction is committed with the true
					// flag and the command reports Cancelled.
					List<ElementPair> joinUnjoinPairs = root.ProcessOpenings(selectedPairs, pairs);
					if (!CollectionUtils.IsNullOrEmptyIList(joinUnjoinPairs))
					{
						pairs.AddRange(joinUnjoinPairs);
						ElementPairCollection.SavePairs(manager.DocH.CurrentProjectDocument, pairs);
						manager.DocH.CommitTransaction();
						return Result.Succeeded;
					}
					else
					{
						manager.DocH.CommitTransaction(true);
					}
				}
			}
			else
			{
				// With no stored pairs, only a message is shown and the result is Cancelled.
				MessageBox.Show(CutOpeningMui.GetString("messageNoInsertedOpenings"), CurrentPackage.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return Result.Cancelled;
		}


		/// <summary>
		/// Returns Succeeded only when the configuration window returns true. Any other close gives
		/// Cancelled, and the group is rolled back.
		/// </summary>
		private Result ConfigurationWPF()
		{
			ObvoTra.CommonControls.CommonControlsHack hack = new ObvoTra.CommonControls.CommonControlsHack();
			Extensions.WpfStylesPreload styles = new Extensions.WpfStylesPreload();

			Nullable<bool> dialogResult = MepOpenings.MepOpeningsConfig.TMainWindow2SCutOpeningShower.ShowForm(CutOpeningMui.GetString("cOpeningsConfiguration"), uiApp, Commands.EHelpWeb.GetHelpURL());
			if (dialogResult == true)
			{
				return Result.Succeeded;
			}

			return Result.Cancelled;
		}

		// read html + openings
		private Result ReadInterferenceDataElementsWithReportModelles()
		{
			// Two guards cancel the command: a reader form that is already open, or a browse
			// dialog still held in the static field.
			if (FormUtilities.CheckIfFormIsAlreadyOpenAndBringToFron(GlobalParametersOpenings.FormNameReadElementsModless))
			{
				return Result.Cancelled;
			}
			
			if(BrowseHtmlShowManger.fBIF != null)
			{
				return Result.Cancelled;
			}

			string libraryLocation = Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentPackage.ComponentLibraryLocation), true);
			var readerShowManger = new BrowseHtmlShowManger(uiApp, libraryLocation);
			// InvokeReaderForm is passed as the callback; it receives the analysed model data, the
			// configuration, the file path and the library location.
			return readerShowManger.ShowReadHtmlForm(InvokeReaderForm);
		}

		/// <summary>
		/// Invokes the reader form
		/// </summary>
		public static void InvokeReaderForm(UIApplication uiApp, ModelDataAnalyzer modelData, ConfigurationVM config, string htmlFilePath, string libraryLocation)
		{
			// The form data is initialized from the model data and the library before the form is
			// shown.
			var showManger = new ReaderShowManger(uiApp, config, htmlFilePath);
			showManger.InitFormData(modelData, libraryLocation);
			showManger.ShowReadHtmlForm();
		}

		/// <summary>
		/// Shows the setting form wpf for struct openings
		/// </summary>
		/// <returns>Result operation</returns>
		private Result StructuralConfigurationWPF()
		{
			// The command reports Cancelled whatever happens in the view, so the group is rolled
			// back after the view closes.
			var vm = this.ConstructStructuralOpeningSettingsMainModel();
			StructuralOpeningsSettingsMainView view = new StructuralOpeningsSettingsMainView(vm);
			view.Title = CutOpeningMui.GetString("cStructuralOpeningsConfig");
			view.ShowDialog();
			return Result.Cancelled;
		}

		/// <summary>
		/// Shows the Manage Openings view (WPF) over the analysis of the stored openings, with its right side menu.
		/// </summary>
		private Result ShowOpenings(ConfigurationVM config)
		{
			// Returns Succeeded however the view closes. The outer transaction was already
			// committed in StartProtected, and the group is assimilated.
			var vm = ConstructManageOpeningsViewModel(config);
			vm.InitializeRightSideMenu(new ObvoTra.Common.Excecutors.Implementations.ExternalEventExecutor(), new ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings.ConfigurationViewModelController());
			var view = new ObvoTra.CutOpening.UI.Views.ManageOpeningsView(vm);
			view.Title = CutOpeningMui.GetString("ShowOpenings", "Manage Openings");
			view.ShowDialog();
			return Result.Succeeded;
		}

		/// <summary>
		/// Constructs the Manage Openings view model on the stored openings, analysed with the configuration
		/// </summary>
		/// <returns>View model of the Manage Openings view</returns>
		internal ObvoTra.CutOpening.UI.ViewModels.ManageOpeningsViewModel ConstructManageOpeningsViewModel(ConfigurationVM config)
		{
			// Analyse runs before the view model is returned, so the view is created over data
			// that is already analysed.
			var vm = new ObvoTra.CutOpening.UI.ViewModels.ManageOpeningsViewModel(new ObvoTra.CutOpening.BL.CoreController(new CoBimCoreManager(uiApp, false)), new Prism.Events.EventAggregator(), config);
			vm.Analyse();
			return vm;
		}

		/// <summary>
		/// Constructs the view model and the repository for the struct openings
		/// </summary>
		/// <returns>View model of the struct openings setting</returns>
		private StructuralOpeningsSettingsMainViewModel ConstructStructuralOpeningSettingsMainModel()
		{
			// The document container and the settings repository are built fresh on each call.
			var container = new DocumentContainer(this.uiApp, false, true);
			var repos = StructuralOpeningsSettings.ConstructRepository();
			var vm = new StructuralOpeningsSettingsMainViewModel(container, repos);

			return vm;
		}
	}
}

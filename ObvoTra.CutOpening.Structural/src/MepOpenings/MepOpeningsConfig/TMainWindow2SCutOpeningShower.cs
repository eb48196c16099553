using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Autodesk.Revit.UI;
using Microsoft.VisualBasic;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using ObvoTra.CommonControls.UI.TreeConfiguration;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigTemplates;
using ObvoTra.ElementExtentions;
using ObvoTra.Global;
using Prism.Events;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig
{
    /// <summary>
    /// Opens the openings configuration window; what the window saves goes to the configurations folder.
    /// </summary>
    public static class TMainWindow2SCutOpeningShower
    {
        /// <summary>
        /// Edits the current configuration, or a new default one when none is selected. True when the
        /// user confirmed the window.
        /// </summary>
        public static bool? ShowForm(string title, UIApplication uiApp, string helpUrl)
        {
            ConfigurationVM configuration = ConfigurationVM.GetCurrentConfig();
            if (configuration.ConfigurationName == RepositoryManager<ConfigurationVM>.SelectConfigurationPlaceholder)
            {
                configuration = new DefaultInterferenceConfigFactory().CreateDefault();
            }
            return ShowFormForConfigEdit(title, uiApp, helpUrl, configuration, FormState.New);
        }

        /// <summary>
        /// Edits the given configuration. In Edit state the settings that its openings marked keep their
        /// notification circles; otherwise the circles are cleared first.
        /// </summary>
        public static bool? ShowFormForConfigEdit(string title, UIApplication uiApp, string helpUrl, ConfigurationVM configuration, FormState formState)
        {
            if (formState != FormState.Edit)
            {
                configuration.ResetNotification();
            }
            var eventAggregator = new EventAggregator();
            var repository = new RepositoryManagerFactory<ConfigurationVM>().Create(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), eventAggregator, new DefaultInterferenceConfigFactory());
            repository.RequestName = name => Interaction.InputBox(CutOpeningMui.GetString("labelConfigurationName", "Configuration name"), title, name);

            var window = new TreeConfigMainWindow(new ConfigurationTreeWindowVM(eventAggregator, new DocumentContainer(uiApp), configuration)) { Title = title };
            AddTemplate(window, typeof(MainSettingsTab), typeof(MainSettingsTabView));
            AddTemplate(window, typeof(InsulationSettingTab), typeof(InsulationSettingTabView));
            AddTemplate(window, typeof(OffsetsTab), typeof(OffsetsTabView));
            AddTemplate(window, typeof(JoinOpeningsTab), typeof(JoinOpeningTabView));
            AddTemplate(window, typeof(InterferenceTab), typeof(InterferenceTabView));
            AddTemplate(window, typeof(CommonSettingsVM), typeof(CommonSettingsTabView));
            window.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.F1 && !string.IsNullOrEmpty(helpUrl))
                {
                    Process.Start(helpUrl);
                }
            };
            return window.ShowDialog();
        }

        /// <summary>
        /// Shows items of the data type with the view.
        /// </summary>
        private static void AddTemplate(Window window, Type dataType, Type viewType)
        {
            window.Resources.Add(new DataTemplateKey(dataType), new DataTemplate(dataType) { VisualTree = new FrameworkElementFactory(viewType) });
        }
    }
}

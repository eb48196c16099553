using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ObvoTra.Common.Excecutors.Interfaces;
using ObvoTra.CommonControls.UI.Commands;
using ObvoTra.CutOpening.BL;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.UI.Commands;
using ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings;
using ObvoTra.CutOpening.UI.Events;
using ObvoTra.ElementUtils;
using ObvoTra.Wpf.Extensions.Base;
using Prism.Events;

namespace ObvoTra.CutOpening.UI.ViewModels
{
    /// <summary>
    /// The Manage Openings view: the analysis results of the stored opening pairs, the pairs of the selected
    /// ones, and the right side menu whose commands show themselves by the selected results.
    /// </summary>
    public class ManageOpeningsViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;

        public ManageOpeningsViewModel(CoreController coreController, IEventAggregator eventAggregator, ConfigurationVM config)
        {
            CoreController = coreController;
            _eventAggregator = eventAggregator;
            BimPropertiesVM = new BimPropertiesVM();
            ConfigSelectionVM = new ConfigSelectionVM(this, config);
            eventAggregator.GetEvent<UpdateTreeEvent>().Subscribe(Analyse);
            eventAggregator.GetEvent<ClearVisibleElementEvent>().Subscribe(() => SelectionUtils.ClearSelection(CoreController.DocH.ActiveUiDocument));
        }

        public CoreController CoreController { get; }
        public BimPropertiesVM BimPropertiesVM { get; }
        public ConfigSelectionVM ConfigSelectionVM { get; }
        public ConfigurationVM CurrentConfig => ConfigSelectionVM.CurrentConfig;
        public ObservableCollection<AnalysisResult> Results => CoreController.Items;
        public List<IUiMenuItem> RightSideMenu { get; private set; } = new List<IUiMenuItem>();

        public ConfigurationVM GetCurrentConfigurationSet() => CurrentConfig;

        /// <summary>
        /// Lists the results of the stored pairs analysed against the model and the current configuration; nothing is selected.
        /// </summary>
        public void Analyse()
        {
            Results.Clear();
            foreach (AnalysisResult result in CoreController.AnalyseOpenings(ElementPairCollection.ExtractExistingPairsFromDocument(CoreController.DocH), CurrentConfig))
            {
                Results.Add(result);
            }
            SelectResults(new List<AnalysisResult>());
        }

        /// <summary>
        /// Builds the right side menu's commands (WPF: they load only with it).
        /// </summary>
        public void InitializeRightSideMenu(IExecutor<Action> executor, ConfigurationViewModelController configurationController)
        {
            RightSideMenu = UiCommandsProviderCo.CreateRightSideMenu(this, _eventAggregator, executor, CoreController, configurationController);
            SelectResults(new List<AnalysisResult>());
        }

        /// <summary>
        /// The commands work on the selected results' pairs, and show and enable themselves by the results.
        /// </summary>
        public void SelectResults(List<AnalysisResult> selected)
        {
            BimPropertiesVM.CurrentCutOpeningBimElements = selected.Select(x => x.Pair).ToList();
            foreach (ICommandEnablerByAnalysisCategory command in RightSideMenu.OfType<ICommandEnablerByAnalysisCategory>())
            {
                command.SetVisibility(selected);
                command.SetEnabled(selected);
            }
        }
    }
}

/*
 * Offers a "Review Settings" menu item that lets the user edit the cut-opening configuration when
 * the analysis reports elements not compatible with it. The item is shown only when a result has
 * category NotCompatibleWithConfig, and CanExecute follows that visibility. Execute asks the
 * configuration controller which settings are rejected for the current elements and opens the
 * configuration edit form with them. When the form returns a non-null result, the command clears
 * the visible elements and reloads the configuration list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using ObvoTra.CommonControls.UI;
using ObvoTra.CommonControls.UI.Commands;
using ObvoTra.CommonControls.UI.DialogService;
using ObvoTra.Repository.UIControllers.FamilyServices.RelevantServices;
using ObvoTra.Wpf.Extensions.Base;
using Prism.Events;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.MepOpenings;
using ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings;
using ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings.OpeningAdding;
using ObvoTra.CutOpening.UI.Events;
using ObvoTra.CutOpening.UI.ViewModels;
using ObvoTra.Repository.UIControllers.ElementsService.RelevantServices;
using MepOpeningsConfig = ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;

namespace ObvoTra.CutOpening.UI.Commands
{
    internal class EditConfigurationCommand : BindableBase, IUiCommand, IUiMenuItem, ICommandEnablerByAnalysisCategory
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ManageOpeningsViewModel _parentVm;
        /// <summary>
        /// Supplies the rejected settings that Execute passes to the edit form.
        /// </summary>
        private ConfigurationViewModelController _configurationController;
        private RelayCommand _command;
        private bool _enabled;
        private IMessageDialogService _messageDialogService;
        /// <summary>
        /// Serves both as the menu item's identifier and as the key for its position in the
        /// right-side menu.
        /// </summary>
        public static string Uid = "EditConfigurationCommand";
        public CommandVisualState VisualState { get; set; }
        public MenuItemIdentification                                                                                         Id                                                                                                  { get; set; }
        public MenuPlaceHolder                                                                                                PlaceHolder                                                                                         { get; set; }
        public MenuItemIdentification                                                                                         Group                                                                                               { get; set; }

        public ICommand Command
        {
            get { return _command; }
            // Only a RelayCommand is kept; any other ICommand assigned here is stored as null.
            set { SetProperty(ref _command, value as RelayCommand); }
        }

        public Visibility VisibilityState
        {
            get { return _visibilityState; }
            set { SetProperty(ref _visibilityState, value); }
        }

        /// <summary>
        /// Starts collapsed, so the command stays disabled until SetVisibility shows it.
        /// </summary>
        private Visibility _visibilityState = Visibility.Collapsed;


        public EditConfigurationCommand(
            ManageOpeningsViewModel parentVm, IEventAggregator eventAggregator,
             ConfigurationViewModelController configurationController)
        {
            _parentVm = parentVm;
            _eventAggregator = eventAggregator;
            _configurationController = configurationController;
            _command = new RelayCommand(Execute, CanExecute);

            Id = MenuItemIdentification.Create(
                CutOpeningMui.GetString("menuItemReviewConfiguration", "Review Settings"),
                Uid, UiCommandsProviderCo.RightSideMenuOrder(Uid));

            // CanExecute reads the visibility field, so this subscription is what re-enables or
            // disables the bound control when VisibilityState changes.
            PropertyChanged += EditConfigurationCommand_PropertyChanged;
        }

        /// <summary>
        /// Returns this so the group can be set in a chain right after construction.
        /// </summary>
        public EditConfigurationCommand SetGroup(MenuItemIdentification group)
        {
            Group = group;
            return this;
        }

        public void SetMessageService(IMessageDialogService messageDialogService)
        {
            _messageDialogService = messageDialogService;
        }

        private void EditConfigurationCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                _command?.OnCanExecuteChanged();
            }
            catch (Exception ex)
            {
            }
        }

        public void Execute(object obj)
        {
            // Marks rejected settings for the current elements against the current config; the
            // returned sets are what the form is asked to configure.
            var missingSetsToConfig = _configurationController.MarkRejectedSettingsForElements(_parentVm.CurrentConfig,
                _parentVm.BimPropertiesVM.CurrentCutOpeningBimElements);
           
            // The title comes from the localized string table with an empty fallback. A null
            // result from the form skips the refresh; only a non-null result clears visible
            // elements and reloads configurations.
            if (MepOpeningsConfig.TMainWindow2SCutOpeningShower.ShowFormForConfigEdit(
                    CutOpeningMui.GetString("cOpeningsConfiguration", ""), _parentVm.CoreController.DocH.UiApp, "",
                    missingSetsToConfig, Global.FormState.Edit) != null)
            {
                _eventAggregator.GetEvent<ClearVisibleElementEvent>().Publish();
                _parentVm.ConfigSelectionVM.LoadConfigurations();
            }
        }

        public bool CanExecute(object obj)
        {
            // Enabled exactly when the item is shown, so it depends on the last SetVisibility
            // call.
            return _visibilityState == Visibility.Visible;
        }

        public void Undo()
        {
        }

        public void SetEnabled(List<AnalysisResult> analysisCategory)
        {
            // Uses the same test as SetVisibility.
            _enabled = analysisCategory.Any(c => c.Category == AnalysisCategory.NotCompatibleWithConfig);
            _command.OnCanExecuteChanged();
        }

        public void SetVisibility(List<AnalysisResult> analysisCategory)
        {
            // Example: results [Calculated, NotCompatibleWithConfig] show the item; [Calculated]
            // alone collapses it.
            VisibilityState = analysisCategory.Any(c => c.Category == AnalysisCategory.NotCompatibleWithConfig)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// Visibility is set first; its property change already raises CanExecuteChanged, and
        /// SetEnabled raises it again.
        /// </summary>
        public void SetVisibleAndEnabled(List<AnalysisResult> analysisCategory)
        {
            SetVisibility(analysisCategory);
            SetEnabled(analysisCategory);
        }
    }
}

/*
 * Offers an "Apply New Config" menu item whose visibility follows the analysis results. It is
 * shown when any result has category AllNotCreated and collapsed otherwise. SetVisibleAndEnabled
 * sets the visibility first and then the enabled flag. Every property change on the instance
 * raises CanExecuteChanged, so bound controls requery. The menu identifier and position both come
 * from the Uid.
 */
using ObvoTra.CommonControls.UI;
using ObvoTra.CommonControls.UI.Commands;
using ObvoTra.CommonControls.UI.DialogService;
using ObvoTra.CutOpening.BL;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.UI.ViewModels;
using ObvoTra.Wpf.Extensions.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ObvoTra.CutOpening.UI.Commands
{
    internal class ApplyNewConfigurationCommand : BindableBase, IUiCommand, IUiMenuItem, ICommandEnablerByAnalysisCategory
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ManageOpeningsViewModel _parentVm;

        private CoreController _coCore;

        private RelayCommand _command;
        private bool _enabled;
        private IMessageDialogService _messageDialogService;
        /// <summary>
        /// Serves both as the menu item's identifier and as the key for its position in the
        /// right-side menu.
        /// </summary>
        public static string Uid = "ApplyNewConfigurationCommand";
        public CommandVisualState VisualState { get; set; }
        public MenuItemIdentification                                                                                         Id                                                                                                  { get; set; }
        public MenuPlaceHolder                                                                                                PlaceHolder                                                                                         { get; set; }
        public MenuItemIdentification                                                                                         Group                                                                                               { get; set; }

        public ICommand Command
        {
            // Only a RelayCommand is kept; any other ICommand assigned here is stored as null.
            get { return _command; }
            set { SetProperty(ref _command, value as RelayCommand); }
        }

        public Visibility VisibilityState
        {
            get { return _visibilityState; }
            set { SetProperty(ref _visibilityState, value); }
        }

        /// <summary>
        /// Starts collapsed, so the item stays hidden until SetVisibility is first called.
        /// </summary>
        private Visibility _visibilityState = Visibility.Collapsed;


        public ApplyNewConfigurationCommand(
            ManageOpeningsViewModel parentVm, IEventAggregator eventAggregator,
            CoreController coCore)
        {
            _parentVm = parentVm;
            _eventAggregator = eventAggregator;
            _coCore = coCore;
            // Bound to this instance's Execute and CanExecute, which the control queries whenever
            // CanExecuteChanged is raised.
            _command = new RelayCommand(Execute, CanExecute);

            Id = MenuItemIdentification.Create(
                CutOpeningMui.GetString("menuItemApplyNewConfig", "Apply New Config"),
                Uid, UiCommandsProviderCo.RightSideMenuOrder(Uid));

            // Any property change, VisibilityState included, makes bound controls query CanExecute
            // again.
            PropertyChanged += ApplyNewConfigurationCommand_PropertyChanged;
        }

        /// <summary>
        /// Returns this so the group can be set in a chain right after construction.
        /// </summary>
        public ApplyNewConfigurationCommand SetGroup(MenuItemIdentification group)
        {
            Group = group;
            return this;
        }

        public void SetMessageService(IMessageDialogService messageDialogService)
        {
            _messageDialogService = messageDialogService;
        }

        private void ApplyNewConfigurationCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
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
        }

        public bool CanExecute(object obj)
        {
            return false;
        }

        public void Undo()
        {
        }

        public void SetEnabled(List<AnalysisResult> analysisCategory)
        {
            _enabled = false;
            _command.OnCanExecuteChanged();
        }

        public void SetVisibility(List<AnalysisResult> analysisCategory)
        {
            // Example: results with categories [NotValid, AllNotCreated] show the item. An empty
            // list collapses it, because Any finds no match.
            VisibilityState = analysisCategory.Any(c => c.Category == AnalysisCategory.AllNotCreated)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// Visibility is set before the enabled flag; SetVisibility raises a property change and
        /// SetEnabled raises CanExecuteChanged once more.
        /// </summary>
        public void SetVisibleAndEnabled(List<AnalysisResult> analysisCategory)
        {
            SetVisibility(analysisCategory);
            SetEnabled(analysisCategory);
        }
    }
}

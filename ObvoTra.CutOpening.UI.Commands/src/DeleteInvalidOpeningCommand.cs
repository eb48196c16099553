/*
 * Provides a menu command that deletes the cut-opening elements currently held by the
 * manage-openings view model, then tells the UI to refresh. Whether it is shown depends on the
 * analysis results passed to SetVisibility: it appears only when an InvalidOpenings result is
 * present. Because CanExecute checks that visibility, hiding the command also blocks it from
 * running. Each property change re-raises CanExecuteChanged on the wrapped RelayCommand, and the
 * deletion itself runs inside the executor's external event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ObvoTra.CommonControls.UI.Commands;
using ObvoTra.CommonControls.UI.DialogService;
using ObvoTra.CutOpening.BL;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.UI.Events;
using ObvoTra.CutOpening.UI.ViewModels;
using ObvoTra.Common.Excecutors.Interfaces;
using ObvoTra.Wpf.Extensions.Base;
using Prism.Events;

namespace ObvoTra.CutOpening.UI.Commands
{
    /// <summary>
    /// Implemented by commands that should be shown or hidden based on the selected analysis category.
    /// </summary>
    public interface ICommandEnablerByAnalysisCategory
    {
        void SetVisibility(List<AnalysisResult> analysisCategory);
        void SetEnabled(List<AnalysisResult> analysisCategory);
    }

    /// <summary>
    /// Deletes a selected <see cref="ObvoTra.CutOpening.Domain.Enums.AnalysisCategory.InvalidOpenings"/> planned elements.</summary>
    internal class DeleteInvalidOpeningCommand : BindableBase,IUiCommand, IUiMenuItem, ICommandEnablerByAnalysisCategory
    {
        /// <summary>
        /// Serves both as the menu item identifier and as the key for looking up this item's
        /// right-side menu order.
        /// </summary>
        public static string Uid = "DeleteInvalidOpeningCommand";

        private readonly IEventAggregator _eventAggregator;
        private readonly ManageOpeningsViewModel _parentVm;
        private readonly IExecutor<Action> _taskExecutor;
        private CoreController _coCore;
        private bool _enabled;
        private RelayCommand _command;
        /// <summary>
        /// Starts collapsed, so CanExecute returns false until SetVisibility receives an
        /// InvalidOpenings result.
        /// </summary>
        private Visibility _visibilityState = Visibility.Collapsed;
        IMessageDialogService _messageDialogService;

        /// <summary>
        /// Subgroups that IsValid looks for inside an InvalidOpenings result.
        /// </summary>
        private List<AnalysisSubgroup> _validChanges = new List<AnalysisSubgroup>()
        {
            AnalysisSubgroup.UnsupportedArchitecturalProfile,
            AnalysisSubgroup.UnsupportedStructuralProfile,
        };
        
        /// <param name="parentVm"><see cref="ManageOpeningsViewModel"/> with the selected analysis result summaries</param>
        /// <param name="eventAggregator">event aggregator for notifying the visuall tree to refresh</param>
        /// <param name="taskExecutor">command CutOpeningExecutor </param>
        /// <param name="coCore">BL layer CO core controller</param>
        public DeleteInvalidOpeningCommand(
            ManageOpeningsViewModel parentVm,
            IEventAggregator eventAggregator,
            IExecutor<Action> taskExecutor,
            CoreController coCore)
        {
            _parentVm = parentVm;
            _eventAggregator = eventAggregator;
            _taskExecutor = taskExecutor;
            _coCore = coCore;
            // Execute and CanExecute are bound here, so the relay command answers with this
            // instance's visibility state.
            _command = new RelayCommand(Execute, CanExecute);
            Id = MenuItemIdentification.Create(
                CutOpeningMui.GetString("menuItemDeleteInvalidOpening", "Delete Invalid Opening"),
                Uid,UiCommandsProviderCo.RightSideMenuOrder(Uid));
            // Listens to its own notifications, so a VisibilityState change made through
            // SetProperty also refreshes the command's can-execute state.
            PropertyChanged += DeleteInvalidOpeningCommand_PropertyChanged;
        }

        #region Implementation of IUiCommand
        public CommandVisualState VisualState { get; set; }
        public MenuItemIdentification Id { get; set; }
        public MenuItemIdentification Group { get; set; }

        /// <summary>
        /// Returns this instance so the group can be set in the same expression that creates the
        /// command.
        /// </summary>
        public DeleteInvalidOpeningCommand SetGroup(MenuItemIdentification group)
        {
            Group = group;
            return this;
        }

        public ICommand Command
        {
            get => _command;
            // Casts with as, so assigning an ICommand that is not a RelayCommand stores null.
            set => SetProperty(ref _command, value as RelayCommand);
        }

        

        public MenuPlaceHolder PlaceHolder { get; set; }  = MenuPlaceHolder.Menu;

        public void SetMessageService(IMessageDialogService messageDialogService)
        {
            _messageDialogService = messageDialogService;
        }

        public Visibility VisibilityState
        {
            get
            {
                return _visibilityState; 
            }
            set
            {
                SetProperty(ref _visibilityState, value);
            }
        }

        #endregion

        private void DeleteInvalidOpeningCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Exceptions raised while notifying listeners are caught and ignored.
                _command?.OnCanExecuteChanged();
            }
            catch (Exception)
            {
            }
        }

        public void Execute(object obj)
        {
            // The delete and the refresh events run together in one action passed to the
            // executor's external event.
            _taskExecutor.ExecuteWithExternalEvent(()=>
                {
                    // Deletes whatever elements the BIM properties view model currently holds. The
                    // refresh events below are published only after this call, so the tree is
                    // rebuilt after the deletion.
                    _coCore.DeleteItems(_parentVm.BimPropertiesVM.CurrentCutOpeningBimElements);
                    _eventAggregator.GetEvent<ClearVisibleElementEvent>().Publish();
                    _eventAggregator.GetEvent<UpdateTreeEvent>()?.Publish();
                }
            );
        }

        public bool CanExecute(object obj)
        {
            // For example, after SetVisibility receives an empty list, the state is Collapsed and
            // this returns false.
            return _visibilityState == Visibility.Visible;
        }
        public void Undo()
        {
        }
        
        public void SetEnabled(List<AnalysisResult> analysisCategory)
        {
            // Recomputes the subgroup check and then raises CanExecuteChanged so bound controls
            // query the command again.
            _enabled = IsValid(analysisCategory);
            _command.OnCanExecuteChanged();
        }

        public void SetVisibility(List<AnalysisResult> analysisCategory)
        {
            // An empty list, or one with no InvalidOpenings entry, gives Collapsed.
            VisibilityState = analysisCategory.Any(c => c.Category == AnalysisCategory.InvalidOpenings) ? Visibility.Visible : Visibility.Collapsed;
        }

        public void SetVisibleAndEnabled(List<AnalysisResult> analysisCategory)
        {
            // Visibility is set first, and its property change already raises CanExecuteChanged
            // once before SetEnabled raises it again.
            SetVisibility(analysisCategory);
            SetEnabled(analysisCategory);
        }

        private bool IsValid(List<AnalysisResult> analysisCategory)
        {
            // For example, an InvalidOpenings result whose subcategories include
            // UnsupportedStructuralProfile gives true. An InvalidOpenings result with only other
            // subgroups, or a result in another category that has that subgroup, gives false.
            return analysisCategory.Any(c => c.Category == AnalysisCategory.InvalidOpenings && c.AllSubCategories.Any(s => _validChanges.Contains(s)));
        }
    }
}

/*
 * Offers an "Export Created" menu command that exports those current cut-opening BIM elements that
 * are inserted. The item is shown when any analysis result has category AllNotCreated. It is
 * enabled only when such a result also carries the Unprocessed subcategory, and CanExecute needs
 * both conditions. Execute calls the core controller directly. Every property change raises
 * CanExecuteChanged, so bound controls requery.
 */
using ObvoTra.CollectionExtensions;
using ObvoTra.CommonControls.UI;
using ObvoTra.CommonControls.UI.Commands;
using ObvoTra.CommonControls.UI.DialogService;
using ObvoTra.CutOpening.BL;
using ObvoTra.CutOpening.BL.ExtensionMethods;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings.OpeningAdding;
using ObvoTra.CutOpening.UI.Events;
using ObvoTra.CutOpening.UI.ViewModels;
using ObvoTra.Wpf.Extensions.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ObvoTra.Common.Excecutors.Interfaces;


namespace ObvoTra.CutOpening.UI.Commands
{
    internal class ExportCurrentOpeningsCommand : BindableBase, IUiCommand, IUiMenuItem, ICommandEnablerByAnalysisCategory
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IExecutor<Action> _taskExecutor;
        private readonly ManageOpeningsViewModel _parentVm;

        private CoreController _coCore;
        private RelayCommand _command;
        private bool _enabled;
        private IMessageDialogService _messageDialogService;
        /// <summary>
        /// Serves both as the menu item's identifier and as the key for its position in the
        /// right-side menu.
        /// </summary>
        public static string Uid = "ExportCurrentOpeningsCommand";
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
        /// Starts collapsed, so CanExecute stays false until SetVisibility shows the item.
        /// </summary>
        private Visibility _visibilityState = Visibility.Collapsed;

        /// <summary>
        /// A qualifying AllNotCreated result must include at least one subcategory from this list.
        /// </summary>
        private readonly List<AnalysisSubgroup> _validChanges = new List<AnalysisSubgroup>
        {
            AnalysisSubgroup.Unprocessed
        };

        public ExportCurrentOpeningsCommand(
            ManageOpeningsViewModel parentVm,
            IEventAggregator eventAggregator
        , IExecutor<Action> taskExecutor,
            CoreController coCore)
        {
            _parentVm = parentVm;
            _eventAggregator = eventAggregator;
            _taskExecutor = taskExecutor;
            _coCore = coCore;

            // Bound to this instance's Execute and CanExecute, which combine visibility and the
            // _enabled flag.
            _command = new RelayCommand(Execute, CanExecute);

            Id = MenuItemIdentification.Create(
                CutOpeningMui.GetString("buttonExport", "Export Created"),
                Uid, UiCommandsProviderCo.RightSideMenuOrder(Uid));

            // CanExecute reads the visibility field, so a change to VisibilityState must make
            // bound controls query it again.
            PropertyChanged += ExportCurrentOpeningsCommand_PropertyChanged;
        }

        /// <summary>
        /// Returns this so the group can be set in a chain right after construction.
        /// </summary>
        public ExportCurrentOpeningsCommand SetGroup(MenuItemIdentification group)
        {
            Group = group;
            return this;
        }

        public void SetMessageService(IMessageDialogService messageDialogService)
        {
            _messageDialogService = messageDialogService;
        }

        private void ExportCurrentOpeningsCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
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
            // FindAll keeps only the elements whose IsInserted returns true, in their original
            // order; if none are inserted, an empty list is passed to the export.
            _coCore.ExportOpenings(_parentVm.BimPropertiesVM.CurrentCutOpeningBimElements.FindAll(x=> x.IsInserted()));
        }

        public bool CanExecute(object obj)
        {
            // The command can run while the item is shown and the last SetEnabled found an
            // AllNotCreated result with an Unprocessed subcategory.
            return _visibilityState==Visibility.Visible && _enabled;
        }

        public void Undo()
        {
        }

        public void SetEnabled(List<AnalysisResult> analysisCategory)
        {
            // Stores the IsValid result and raises CanExecuteChanged so the bound control reads
            // the new value.
            _enabled = IsValid(analysisCategory);
            _command.OnCanExecuteChanged();
        }

        public void SetVisibility(List<AnalysisResult> analysisCategory)
        {
            // Example: results [Calculated, AllNotCreated] show the item; a list without
            // AllNotCreated collapses it.
            VisibilityState = analysisCategory.Any(c => c.Category == AnalysisCategory.AllNotCreated)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// Both calls feed CanExecute: the first sets the visibility and the second sets the flag.
        /// </summary>
        public void SetVisibleAndEnabled(List<AnalysisResult> analysisCategory)
        {
            SetVisibility(analysisCategory);
            SetEnabled(analysisCategory);
        }

        private bool IsValid(List<AnalysisResult> analysisCategory)
        {
            // Example: a result with category AllNotCreated and subcategories [Created,
            // Unprocessed] passes. AllNotCreated with only [Created] fails, which leaves the item
            // visible but disabled.
            return analysisCategory.Any(c =>
                c.Category == AnalysisCategory.AllNotCreated &&
                c.AllSubCategories.Any(s => _validChanges.Contains(s))
            );
        }
    }
}

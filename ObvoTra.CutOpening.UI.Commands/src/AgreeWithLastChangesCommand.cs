/*
 * Offers an "Accept Changes" menu command that accepts the latest analysed changes for the current
 * cut-opening BIM elements. A caller passes analysis results to SetVisibleAndEnabled. The item is
 * shown, and its enabled flag set, only when some result has an accepted category and an accepted
 * subcategory. Execute hands a delegate to the task executor; when it runs, the core controller
 * applies the changes, and the entities it reports as removed are dropped from the collection and
 * published to listeners. Any property change on the instance re-raises CanExecuteChanged so bound
 * controls requery.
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
using ObvoTra.CutOpening.Domain.DataStructures.BimElements;

namespace ObvoTra.CutOpening.UI.Commands
{
    /// <summary>
    /// Holds its own visibility and enabled state; the menu host reads Id, Group, VisibilityState
    /// and Command from it.
    /// </summary>
    internal class AgreeWithLastChangesCommand : BindableBase, IUiCommand, IUiMenuItem, ICommandEnablerByAnalysisCategory
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IExecutor<Action> _taskExecutor;
        private readonly ManageOpeningsViewModel _parentVm;

        private CoreController _coCore;

        private bool _enabled;
        private RelayCommand _command;
        private IMessageDialogService _messageDialogService;
        /// <summary>
        /// Serves both as the menu item's identifier and as the key for its position in the
        /// right-side menu.
        /// </summary>
        public static string Uid = "AgreeWithLastChangesCommand";
        public CommandVisualState VisualState { get; set; }
        public MenuItemIdentification                                                                                         Id                                                                                                  { get; set; }
        public MenuPlaceHolder                                                                                                PlaceHolder                                                                                         { get; set; }
        public MenuItemIdentification                                                                                         Group                                                                                               { get; set; }

        /// <summary>
        /// Only a RelayCommand is kept; any other ICommand assigned here is stored as null.
        /// </summary>
        public ICommand Command
        {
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

        /// <summary>
        /// A result qualifies only if its category is one of these; any other category hides and
        /// disables the command whatever its subcategories.
        /// </summary>
        private readonly List<AnalysisCategory> _validCategoryChanges = new List<AnalysisCategory>
        {
            AnalysisCategory.NotCalculated,
            AnalysisCategory.Calculated,
            AnalysisCategory.NotValid
        };

        /// <summary>
        /// A qualifying result also needs at least one subcategory in this list.
        /// </summary>
        private readonly List<AnalysisSubgroup> _validChanges = new List<AnalysisSubgroup>
        {
            AnalysisSubgroup.NoChanges,
            AnalysisSubgroup.Created,
            AnalysisSubgroup.Inserted,
            AnalysisSubgroup.HoleWidthChanged,
            AnalysisSubgroup.NoLinkualTransformChanges,
            AnalysisSubgroup.NoTransformChanges,
            AnalysisSubgroup.Deleted,
            AnalysisSubgroup.MovedAlongLongAxis,
            AnalysisSubgroup.MovedAlongShortAxis,
            AnalysisSubgroup.ShortAxisAngleChanged,
            AnalysisSubgroup.HeightChanged,
            AnalysisSubgroup.ThicknessChanged,
            AnalysisSubgroup.AngleChanged,
            AnalysisSubgroup.LongAxisAngleChanged,
            AnalysisSubgroup.WidthChanged,
            AnalysisSubgroup.HoleHeightChanges,
            AnalysisSubgroup.SameTransformChanges,
            AnalysisSubgroup.MovedLinkualTransform,
            AnalysisSubgroup.MovedPositiveTransform,
            AnalysisSubgroup.MovedNegativeTransform,
            AnalysisSubgroup.RotatedClockwise,
            AnalysisSubgroup.RotatedCounterClockwise,
            AnalysisSubgroup.DepthChanged,
            AnalysisSubgroup.CrossSectionChanged,
            AnalysisSubgroup.NotChangedMepCategory,
            AnalysisSubgroup.ChangedMepCategory,
            AnalysisSubgroup.RotatedCounterClockwiseDifferentTranform,
            AnalysisSubgroup.RotatedClockwiseDifferentTranform,
            AnalysisSubgroup.Inserted,
            AnalysisSubgroup.Moved
        };

        private readonly List<AnalysisSubgroup> _invalidChanges = new List<AnalysisSubgroup>
        {
        };

        public AgreeWithLastChangesCommand(
            ManageOpeningsViewModel parentVm,
            IEventAggregator eventAggregator
        ,IExecutor<Action> taskExecutor,
            CoreController coCore)
        {
            _parentVm = parentVm;
            _eventAggregator = eventAggregator;
            _taskExecutor = taskExecutor;
            _coCore = coCore;

            // Bound to this instance's Execute and CanExecute, so enablement follows the _enabled
            // flag.
            _command = new RelayCommand(Execute, CanExecute);

            Id = MenuItemIdentification.Create(
                CutOpeningMui.GetString("menuItemAcceptChanges", "Accept Changes"),
                Uid, UiCommandsProviderCo.RightSideMenuOrder(Uid));

            // Any property change, VisibilityState included, makes bound controls query CanExecute
            // again.
            PropertyChanged += AgreeWithLastChangesCommand_PropertyChanged;
        }

        /// <summary>
        /// Returns this so the group can be set in a chain right after construction.
        /// </summary>
        public AgreeWithLastChangesCommand SetGroup(MenuItemIdentification group)
        {
            Group = group;
            return this;
        }

        public void SetMessageService(IMessageDialogService messageDialogService)
        {
            _messageDialogService = messageDialogService;
        }

        private void AgreeWithLastChangesCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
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
            // The work is passed as a delegate; the steps below run in order only when the
            // executor invokes it.
            _taskExecutor.ExecuteWithExternalEvent(() =>
                {
                    // Applies the changes to the current elements under the current configuration
                    // set and returns the entities it removed.
                    List<IInterferenceResult> removedEntities = _coCore.AgreeWithChanges(
                        _parentVm.BimPropertiesVM.CurrentCutOpeningBimElements, _parentVm.GetCurrentConfigurationSet());
                    // Visible elements are cleared before the removed items leave the collection,
                    // and listeners are told last with the same list.
                    _eventAggregator.GetEvent<ClearVisibleElementEvent>().Publish();
                    _coCore.RemoveItemsFromCollection(removedEntities);
                    _eventAggregator.GetEvent<InterferingItemsUpdatedEvent>()?.Publish(removedEntities);
                }
            );
        }

        public bool CanExecute(object obj)
        {
            return _enabled;
        }

        public void Undo()
        {
        }

        /// <summary>
        /// Stores the IsValid result and raises CanExecuteChanged so the bound control reads the
        /// new value.
        /// </summary>
        public void SetEnabled(List<AnalysisResult> analysisCategory)
        {
            _enabled = IsValid(analysisCategory);
            _command.OnCanExecuteChanged();
        }

        public void SetVisibility(List<AnalysisResult> analysisCategory)
        {
            // An empty result list always collapses the item.
            if (analysisCategory.IsNotEmpty())
            {
                VisibilityState = IsValid(analysisCategory) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
                VisibilityState = Visibility.Collapsed;
        }

        /// <summary>
        /// Visibility is set before the enabled flag.
        /// </summary>
        public void SetVisibleAndEnabled(List<AnalysisResult> analysisCategory)
        {
            SetVisibility(analysisCategory);
            SetEnabled(analysisCategory);
        }

        /// <summary>
        /// True when at least one result passes all three checks. Example: a result with category
        /// Calculated and subcategories [Moved] passes; one with category AllNotCreated fails
        /// whatever its subcategories.
        /// </summary>
        private bool IsValid(List<AnalysisResult> analysisCategory)
        {
            return analysisCategory.Any(c =>
                _validCategoryChanges.Any(validCategory => c.Category == validCategory)
                && c.AllSubCategories.Any(s => _validChanges.Contains(s))
                && !c.AllSubCategories.Any(s => _invalidChanges.Contains(s))
            );
        }
    }
}

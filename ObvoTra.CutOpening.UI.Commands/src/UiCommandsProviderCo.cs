using System;
using System.Collections.Generic;
using System.Linq;
using ObvoTra.Common.Excecutors.Interfaces;
using ObvoTra.CommonControls.UI.Commands;
using ObvoTra.CutOpening.BL;
using ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings;
using ObvoTra.CutOpening.UI.ViewModels;
using Prism.Events;

namespace ObvoTra.CutOpening.UI.Commands
{
    /// <summary>
    /// Builds the commands of the Manage Openings view's right side menu, in their menu order.
    /// </summary>
    internal static class UiCommandsProviderCo
    {
        private static readonly List<string> RightSideMenuUids = new List<string>
        {
            nameof(AgreeWithLastChangesCommand),
            nameof(DeleteInvalidOpeningCommand),
            nameof(ExportCurrentOpeningsCommand),
            nameof(EditConfigurationCommand),
            nameof(ApplyNewConfigurationCommand)
        };

        /// <summary>
        /// The position of the command with the uid in the right side menu.
        /// </summary>
        public static int RightSideMenuOrder(string uid) => RightSideMenuUids.IndexOf(uid);

        public static List<IUiMenuItem> CreateRightSideMenu(ManageOpeningsViewModel parentVm, IEventAggregator eventAggregator, IExecutor<Action> executor,
                                                            CoreController coCore, ConfigurationViewModelController configurationController)
        {
            return new List<IUiMenuItem>
            {
                new AgreeWithLastChangesCommand(parentVm, eventAggregator, executor, coCore),
                new DeleteInvalidOpeningCommand(parentVm, eventAggregator, executor, coCore),
                new ExportCurrentOpeningsCommand(parentVm, eventAggregator, executor, coCore),
                new EditConfigurationCommand(parentVm, eventAggregator, configurationController),
                new ApplyNewConfigurationCommand(parentVm, eventAggregator, coCore)
            }.OrderBy(x => x.Id.Order).ToList();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

using ObvoTra.Common.Excecutors.AppDomainBasedStatic;

using ObvoTra.ElementExtentions;
using ObvoTra.Repository.Helpers;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ObvoTra.Revit.FramingDimensioning.DataAccess.Repositories;
using ObvoTra.Revit.FramingDimensioning.UI.Views;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>
    /// Behind the movable smart-dimensions menu: the measure configurations of the folder, the chosen
    /// one's rules, and the measuring of the selected elements in the active view by them.
    /// </summary>
    public class SmartDimensionsAsyncMainViewVM : BindableBase
    {
        public static string ModelessDomainName = "5C0E7B2A-8F3D-4E61-9A4B-D27C1F6E0B93";
        private readonly DocumentContainer _docH;
        private MeasureConfiguration _selectedConfiguration;
        private ElementMeasureRule _selectedRule;
        private List<Dimension> _createdDimensions = new List<Dimension>();

        public SmartDimensionsAsyncMainViewVM(string configurationFolder, UIApplication uiApp)
        {
            _docH = new DocumentContainer(uiApp);
            Configurations = new SerializedTypeProvider(configurationFolder).GetObjectsAndFileInfoFromPath<MeasureConfiguration>(true)
                .Select(x =>
                {
                    x.Item.Name = Path.GetFileNameWithoutExtension(x.FileInformation.Name);
                    return x.Item;
                }).ToList();
            SelectedConfiguration = Configurations.FirstOrDefault();
        }

        public List<MeasureConfiguration> Configurations { get; }

        public MeasureConfiguration SelectedConfiguration
        {
            get => _selectedConfiguration;
            set
            {
                SetProperty(ref _selectedConfiguration, value);
                SelectedRule = value?.Rules.FirstOrDefault();
            }
        }

        public ElementMeasureRule SelectedRule
        {
            get => _selectedRule;
            set => SetProperty(ref _selectedRule, value);
        }

        /// <summary>
        /// The dimensions the last measuring created.
        /// </summary>
        public List<Dimension> CreatedDimensions
        {
            get => _createdDimensions;
            private set => SetProperty(ref _createdDimensions, value);
        }

        /// <summary>
        /// Dimensions each selected element in the active view by every rule of the chosen configuration
        /// whose dimension type the document has.
        /// </summary>
        public List<Dimension> MeasureSelectedElements()
        {
            var dimensions = new List<Dimension>();
            if (SelectedConfiguration != null)
            {
                Document doc = _docH.Doc;
                using (var transaction = new Transaction(doc, SelectedConfiguration.Name))
                {
                    transaction.Start();
                    var repository = new DimensionTypesRepository(doc);
                    foreach (ElementMeasureRule rule in SelectedConfiguration.Rules)
                    {
                        rule.DimensionType = repository.GetDimensionType(rule.DimensionTypeName);
                        if (rule.DimensionType == null)
                        {
                            continue;
                        }
                        var measurer = new SingleElementMeasurerGeneric(_docH, rule, repository, _docH.UiDoc.ActiveView);
                        foreach (ElementId id in _docH.UiDoc.Selection.GetElementIds())
                        {
                            dimensions.AddRange(measurer.Measure(doc.GetElement(id)) ?? Enumerable.Empty<Dimension>());
                        }
                    }
                    transaction.Commit();
                }
            }
            CreatedDimensions = dimensions;
            return dimensions;
        }

        /// <summary>
        /// The menu's button: the measuring is handed to the menu's domain, so that it runs in Revit's API
        /// context (on the next Idling while the menu is open).
        /// </summary>
        public void QueueMeasureSelectedElements()
        {
            TaskExecutor.ExecuteTaskModalOrModless(() => MeasureSelectedElements(), ModelessDomainName);
        }

        /// <summary>
        /// Registers the menu's domain with a queue of its own, run one task per Idling of the host; the
        /// returned action ends both.
        /// </summary>
        public Action StartModelessQueue()
        {
            var tasks = new Queue<Action>();
            TaskExecutor.SetModellesTaskExecutor(tasks.Enqueue, ModelessDomainName);
            EventHandler<IdlingEventArgs> idling = (sender, e) =>
            {
                if (tasks.Count > 0)
                {
                    tasks.Dequeue().Invoke();
                }
            };
            _docH.UiApp.Idling += idling;
            return () =>
            {
                _docH.UiApp.Idling -= idling;
                TaskExecutor.RemoveModellesTaskExecutor(ModelessDomainName);
            };
        }

        /// <summary>
        /// Shows the movable menu, modeless, with the configurations of the folder the function gives; its
        /// queue runs on the host's Idling until the menu is closed.
        /// </summary>
        public static void ShowSmartDimensionsMovableMenu(Func<string> configurationFolder, UIApplication uiApp)
        {
            var viewModel = new SmartDimensionsAsyncMainViewVM(configurationFolder(), uiApp);
            var menu = new SmartDimensionsMovableMenu(viewModel);
            Action stop = viewModel.StartModelessQueue();
            menu.Closed += (sender, e) => stop();
            menu.Show();
        }
    }
}

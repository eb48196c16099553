using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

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
        /// Shows the movable menu, modeless, with the configurations of the folder the function gives.
        /// </summary>
        public static void ShowSmartDimensionsMovableMenu(Func<string> configurationFolder, UIApplication uiApp)
        {
            new SmartDimensionsMovableMenu(new SmartDimensionsAsyncMainViewVM(configurationFolder(), uiApp)).Show();
        }
    }
}

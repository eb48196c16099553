using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.BL;
using ObvoTra.CutOpening.BL.ExtensionMethods;
using ObvoTra.CutOpening.Domain.DataStructures.ParsingResults;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.UI.Controllers.ConfigurationProcessings;
using ObvoTra.CutOpening.UI.Events;
using ObvoTra.CutOpening.UI.ViewModels;
using Prism.Events;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// The Manage Openings view model as the ShowOpenings start builds it, and the work its menu commands do
    /// through the CoreController on the selected results: a wall crossed by two ducts whose openings were
    /// inserted through the insert/modify form. The commands themselves hold a WPF Visibility, so they cannot
    /// load under Mono: their visibility per category and the events they publish are not run here.
    /// </summary>
    [Collection("ApplicationData")]
    public class ManageOpeningsTests : OpeningsScene
    {
        public ManageOpeningsTests()
        {
            InsertBoth();
        }

        /// <summary>
        /// A configuration whose interference settings take the ducts.
        /// </summary>
        private static ConfigurationVM Accepting()
        {
            var config = new ConfigurationVM();
            config.InsulationSettings.DuctsInsulations.Insulations[0].RectangularDuctSettings.Interference.Interferences.Add(new InterferenceVM { MaximumDimension = 2 });
            return config;
        }

        private ManageOpeningsViewModel ShowOpeningsViewModel(ConfigurationVM config = null) => new Core { uiApp = _uiApp }.ConstructManageOpeningsViewModel(config ?? Accepting());

        private static Element OpeningOf(AnalysisResult result) => result.Pair.oElement;

        [Fact]
        public void ShowOpenings_AnalysesAMovedDuctsOpeningAsChanged_AndFittingOpeningsGiveNoResult()
        {
            _duct1.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 2), new XYZ(8, 5, 2)));

            var vm = ShowOpeningsViewModel();

            AnalysisResult result = Assert.Single(vm.Results);
            Assert.Equal(AnalysisCategory.Calculated, result.Category);
            Assert.Equal(AnalysisSubgroup.Moved, Assert.Single(result.AllSubCategories));
            Assert.Equal(_duct1.Id.Value, result.Pair.CuttingElement.Id);
            Assert.True(result.Pair.UpdateRequiredForOpening);
            Assert.Empty(vm.BimPropertiesVM.CurrentCutOpeningBimElements);
        }

        [Fact]
        public void Analysis_SortsOpeningsGoneFromTheModel_ElementsGone_AndRejectedByTheConfiguration_WhoseSettingsReviewMarks()
        {
            Element opening2 = Openings().Single(o => ((LocationPoint)o.Location).Point.X > 6);
            _doc.Delete(opening2.Id);
            _doc.Delete(_duct1.Id);

            var results = ShowOpeningsViewModel().Results.OrderBy(x => x.Pair.CuttingElement.Id).ToList();

            Assert.Equal(new[] { (AnalysisCategory.InvalidOpenings, AnalysisSubgroup.Deleted), (AnalysisCategory.NotCalculated, AnalysisSubgroup.Deleted) },
                         results.Select(x => (x.Category, x.AllSubCategories.Single())));

            var strict = Accepting();
            strict.GetCommonSettings(ElementCategory.RectangularDucts).MinimumDimension = 5;
            AnalysisResult rejected = ShowOpeningsViewModel(strict).Results.Single(x => x.Pair.CuttingElement.Id == _duct2.Id.Value);
            Assert.Equal(AnalysisCategory.NotCompatibleWithConfig, rejected.Category);

            // Review Settings opens the configuration marked for the selected openings only.
            var controller = new ConfigurationViewModelController();
            Assert.False(controller.MarkRejectedSettingsForElements(strict, new List<ElementPair>()).GetCommonSettings(ElementCategory.RectangularDucts).ShowNotificationCircle);
            Assert.True(controller.MarkRejectedSettingsForElements(strict, new List<ElementPair> { rejected.Pair }).GetCommonSettings(ElementCategory.RectangularDucts).ShowNotificationCircle);
        }

        [Fact]
        public void AcceptChanges_MovesTheSelectedOpening_StoresItsPair_AndTakesItsResultOutOfTheList()
        {
            _duct1.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 2), new XYZ(8, 5, 2)));
            var vm = ShowOpeningsViewModel();
            vm.SelectResults(vm.Results.ToList());

            List<IInterferenceResult> removed = vm.CoreController.AgreeWithChanges(vm.BimPropertiesVM.CurrentCutOpeningBimElements, vm.GetCurrentConfigurationSet());
            vm.CoreController.RemoveItemsFromCollection(removed);

            Assert.Single(removed);
            Assert.Empty(vm.Results);
            Assert.Contains(Openings(), o => ((LocationPoint)o.Location).Point.IsAlmostEqualTo(new XYZ(8, 0, 2)));
            Assert.Contains(Stored(), p => p.InsertedPoint.GetXYZ().IsAlmostEqualTo(new XYZ(8, 0, 2)));
            vm.Analyse();
            Assert.Empty(vm.Results);
        }

        [Fact]
        public void DeleteInvalid_DeletesTheSelectedOpeningsAndTheirPairs_AndTheTreeUpdateListsTheRest()
        {
            _doc.Delete(_duct1.Id);
            var events = new EventAggregator();
            var vm = new ManageOpeningsViewModel(new CoreController(new CoBimCoreManager(_uiApp, false)), events, Accepting());
            vm.Analyse();
            vm.SelectResults(vm.Results.Where(x => x.Category == AnalysisCategory.InvalidOpenings).ToList());
            Element opening = vm.BimPropertiesVM.CurrentCutOpeningBimElements.Single().oElement;

            vm.CoreController.DeleteItems(vm.BimPropertiesVM.CurrentCutOpeningBimElements);
            events.GetEvent<UpdateTreeEvent>().Publish();

            Assert.False(opening.IsValidObject);
            Assert.Single(Openings());
            Assert.Equal(_duct2.Id.Value, Assert.Single(Stored()).CuttingElement.Id);
            Assert.Empty(vm.Results);
        }

        [Fact]
        public void Export_WritesTheCreatedOpeningsOfTheSelectionAsBackhostCutouts()
        {
            _duct1.Location = new LocationCurve(Line.CreateBound(new XYZ(8, -5, 2), new XYZ(8, 5, 2)));
            _doc.Delete(Openings().Single(o => ((LocationPoint)o.Location).Point.X > 6).Id);
            var vm = ShowOpeningsViewModel();
            vm.SelectResults(vm.Results.ToList());
            string file = Path.Combine(_folder, "export.xml");

            AnsweringDialogs(() => vm.CoreController.ExportOpenings(vm.BimPropertiesVM.CurrentCutOpeningBimElements.FindAll(x => x.IsInserted())), file);

            ElementPair pair = Assert.Single(ReadPairs(file).ElementPairs);
            Assert.Equal((_duct1.Id.Value, ElementChangeType.Add, OpeningType.BackhostOpeningCutout), (pair.CuttingElement.Id, pair.PairStateType, pair.OpeningStatus));
            Assert.All(vm.BimPropertiesVM.CurrentCutOpeningBimElements, p => Assert.Equal(OpeningType.Undefined, p.OpeningStatus));
        }
    }
}

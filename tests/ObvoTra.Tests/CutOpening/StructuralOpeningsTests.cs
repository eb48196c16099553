using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpening.ViewModels;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.ElementExtentions;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    [Collection("ApplicationData")]
    public class StructuralOpeningsTests
    {
        private readonly DocumentContainer _docH = new DocumentContainer(new UIApplication(new Document()));

        public StructuralOpeningsTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        private StructuralOpeningsSettingsMainViewModel LoadedViewModel()
        {
            var vm = new StructuralOpeningsSettingsMainViewModel(_docH, StructuralOpeningsSettings.ConstructRepository());
            vm.ViewLoaded();
            return vm;
        }

        [Fact]
        public void SettingsWrittenOnClose_AreReadBackByTheNextViewModel()
        {
            var vm = LoadedViewModel();
            vm.Settings.AutoJoinStructuralOpenings = true;
            vm.StructureDistance.InsertionSettings.MaximumDistanceBetweenArchAndStruct = 0.5;
            bool? result = null;
            vm.Close += accepted => result = accepted;

            Assert.True(vm.CanClose(null));
            vm.CloseView(true);

            var next = LoadedViewModel();
            Assert.True(result);
            Assert.True(next.Settings.AutoJoinStructuralOpenings);
            Assert.Equal(0.5, next.StructureDistance.InsertionSettings.MaximumDistanceBetweenArchAndStruct);
        }

        [Fact]
        public void NegativeDistanceKeepsTheWindowOpen_AndACancelledCloseWritesNothing()
        {
            var vm = LoadedViewModel();
            vm.Settings.AutoJoinDistance = -1;
            Assert.False(vm.CanClose(null));

            vm.Settings.AutoJoinDistance = 2;
            vm.CloseView(false);

            Assert.Equal(0, LoadedViewModel().Settings.AutoJoinDistance);
        }
    }
}

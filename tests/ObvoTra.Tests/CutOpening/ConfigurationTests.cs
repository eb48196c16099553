using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;
using Prism.Events;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// Each test gets its own application data folder, so the configurations folder is empty at its start.
    /// </summary>
    [Collection("ApplicationData")]
    public class ConfigurationTests
    {
        private readonly string _folder;

        public ConfigurationTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            _folder = ConfigManagerCutOpening.GetCOConfigurationsFolderPath();
        }

        [Fact]
        public void Persist_ReadsBackByName_AndDefaultConfigurationMapsToItsFile()
        {
            var config = new ConfigurationVM { ConfigurationName = "Office" };
            config.RectangularDuctsConfig.MinimumDimension = 0.25;
            config.InsulationSettings.DuctsInsulations.Insulations[0].RectangularDuctSettings.Interference.Interferences.Add(new InterferenceVM { MaximumDimension = 2, FullInterference = true });
            config.Persist();

            var read = ConfigurationVM.Get("Office");

            Assert.Equal(config.GUID, read.GUID);
            Assert.Equal(0.25, read.RectangularDuctsConfig.MinimumDimension);
            Assert.Equal(ElementCategory.RectangularDucts, read.RectangularDuctsConfig.Category);
            var duct = Assert.Single(read.InsulationSettings.DuctsInsulations.Insulations);
            Assert.True(duct.RectangularDuctSettings.Interference.Interferences.Single().FullInterference);
            Assert.Single(read.InsulationSettings.BeamsInsulations.Insulations);
            Assert.Null(ConfigurationVM.Get("Missing"));

            var defaultConfig = new ConfigurationVM { ConfigurationName = "Default Configuration" };
            defaultConfig.Persist("Default Configuration");
            Assert.True(File.Exists(Path.Combine(_folder, "DefaultConfiguration.xml")));
            Assert.Equal(defaultConfig.GUID, ConfigurationVM.Get("Default Configuration").GUID);
        }

        [Fact]
        public void GetCurrentConfig_IsThePlaceholderUntilAConfigurationIsSelected()
        {
            Assert.Equal("-- Select Configuration --", ConfigurationVM.GetCurrentConfig().ConfigurationName);

            var config = new ConfigurationVM { ConfigurationName = "Office" };
            config.Persist();
            new RepositoryManagerFactory<ConfigurationVM>().Create(_folder, null, new DefaultInterferenceConfigFactory()).SetCurrent(config);

            var current = ConfigurationVM.GetCurrentConfig();
            Assert.Equal(("Office", config.GUID), (current.ConfigurationName, current.GUID));
        }

        [Fact]
        public void GetCopy_IsASeparateConfigurationWithTheSameGuid()
        {
            var config = new ConfigurationVM { ConfigurationName = "Office" };
            config.CableTraysConfig.MarkRectangle = "KT";

            var copy = config.GetCopy();

            Assert.NotSame(config, copy);
            Assert.Equal((config.GUID, "Office", "KT"), (copy.GUID, copy.ConfigurationName, copy.CableTraysConfig.MarkRectangle));
            Assert.NotSame(config.InsulationSettings, copy.InsulationSettings);
        }

        [Fact]
        public void SettingsTree_HasANodePerSettingsGroupWithTabsOnTheSharedInsulationGroups()
        {
            var config = new ConfigurationVM();
            config.RectangularDuctsConfig.ShowNotificationCircle = true;
            config.InsulationSettings.DuctsInsulations.Insulations[0].RectangularDuctSettings.Offsets.ShowNotificationCircle = true;

            var tree = new ConfigurationTreeWindowVM(new EventAggregator(), new DocumentContainer(new UIApplication(new Document())), config);

            Assert.Equal(new[] { "MainSettings", "InsulationSettings", "RectangularDucts", "RoundDucts", "OvalDucts", "PipesFireProtection", "PipesPlumbing",
                "PipesSanitary", "PipesHydronic", "PipesOther", "CableTrays", "Conduits", "Beams" }, tree.TreeNodes.Select(x => x.Key));
            var nodes = tree.TreeNodes.ToDictionary(x => x.Key);
            Assert.Same(config.MainSettings, Assert.IsType<MainSettingsTab>(nodes["MainSettings"].TabsProvider.Single()).Data);
            Assert.Equal(new object[] { config.InsulationSettings.DuctsInsulations, config.InsulationSettings.PipesInsulations }, nodes["InsulationSettings"].TabsProvider.Select(x => x.Data));
            Assert.Same(config.RoundDuctsConfig, nodes["RoundDucts"].Data);
            Assert.All(nodes["RoundDucts"].TabsProvider, x => Assert.Same(config.InsulationSettings.DuctsInsulations, x.Data));
            Assert.All(nodes["PipesSanitary"].TabsProvider, x => Assert.Same(config.InsulationSettings.PipesInsulations, x.Data));
            Assert.All(nodes["Beams"].TabsProvider, x => Assert.Same(config.InsulationSettings.BeamsInsulations, x.Data));
            Assert.Equal(new[] { typeof(OffsetsTab), typeof(JoinOpeningsTab), typeof(InterferenceTab) }, nodes["Conduits"].TabsProvider.Select(x => x.GetType()));

            Assert.True(nodes["RectangularDucts"].ShowNotificationCircle);
            Assert.Equal(new[] { true, false, false }, nodes["RectangularDucts"].TabsProvider.Select(x => x.ShowNotificationCircle));
            Assert.False(nodes["RoundDucts"].TabsProvider[0].ShowNotificationCircle);
        }

        [Fact]
        public void SavingFromTheTree_WritesTheFileAndSelectsIt_SaveAsAndRenameAskForTheName()
        {
            var aggregator = new EventAggregator();
            var repository = new RepositoryManagerFactory<ConfigurationVM>().Create(_folder, aggregator, new DefaultInterferenceConfigFactory());
            var config = new ConfigurationVM { ConfigurationName = "Office" };
            var tree = new ConfigurationTreeWindowVM(aggregator, new DocumentContainer(new UIApplication(new Document())), config);

            tree.SaveConfig();
            Assert.True(File.Exists(Path.Combine(_folder, "Office.xml")));
            Assert.Equal(config.GUID, ConfigurationVM.GetCurrentConfig().GUID);

            string officeGuid = config.GUID;
            repository.RequestName = name => name + " 2";
            tree.SaveAsConfig();
            Assert.True(File.Exists(Path.Combine(_folder, "Office.xml")));
            Assert.Equal(officeGuid, ConfigurationVM.Get("Office").GUID);
            Assert.NotEqual(officeGuid, ConfigurationVM.Get("Office 2").GUID);

            repository.RequestName = name => "Site";
            tree.RenameConfig();
            Assert.False(File.Exists(Path.Combine(_folder, "Office 2.xml")));
            Assert.Equal(("Site", config.GUID), (ConfigurationVM.GetCurrentConfig().ConfigurationName, ConfigurationVM.Get("Site").GUID));

            repository.RequestName = name => null;
            tree.RenameConfig();
            Assert.Equal("Site", config.ConfigurationName);

            // A name that gives no file fails the save, and the saved configuration stays the current one.
            repository.RequestName = name => "Walls/Floors";
            Assert.ThrowsAny<Exception>(() => tree.SaveAsConfig());
            Assert.Equal("Site", ConfigurationVM.GetCurrentConfig().ConfigurationName);
        }
    }
}

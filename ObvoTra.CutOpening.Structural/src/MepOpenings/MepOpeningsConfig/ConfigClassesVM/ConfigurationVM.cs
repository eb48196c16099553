using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using ObvoTra.CutOpening.Domain.Elements.MepOpenings;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Mui;
using ObvoTra.CutOpening.Structural.DTOs;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Services.Logging;
using ObvoTra.Global;
using ObvoTra.Global.Arguments;
using ObvoTra.Revit.Extentions;
using ObvoTra.Utilities;
using ObvoTra.Utilities.AppDomainUtils;
using ObvoTra.Utilities.SerializationUtils;
using ObvoTra.Wpf.Extensions.Base;
using ObvoTra.WpfControls.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{                                    /// <summary>
                                     /// This class manages the cutopening settings and is the basic DTO class that determines the required openings. All configuration editing, serialization, etc. is done using this class as an object
                                     /// </summary>
    [XmlType("Configuration")]
    public class ConfigurationVM : BindableBase, ObvoTra.Repository.Configuration.IXmlConfiguration, ObvoTra.Repository.Configuration.Interfaces.IConfiguration
    {


        #region Private Fields & Static Fields

        /// <summary>
        /// A new instance gets a fresh GUID. Deserialization runs this initializer and then assigns
        /// the stored value through the setter, so a loaded configuration keeps its saved GUID.
        /// </summary>
        private string _guid = Guid.NewGuid().ToString();
        private string _configurationName = "";

        private bool _isPedefinedConfig;

        /// <summary>
        /// Fields are created eagerly so that the constructor can set marks and insulation entries
        /// without null checks. XmlSerializer replaces them through the setters when the file
        /// contains the element.
        /// </summary>
        private MainSettingsVM _mainSettings = new MainSettingsVM();
        private InsulationSettingsVM _insulationSettings = new InsulationSettingsVM();

        private CommonSettingsVM _rectangularDuctsConfig = new CommonSettingsVM(ElementCategory.RectangularDucts);
        private CommonSettingsVM _roundDuctsConfig = new CommonSettingsVM(ElementCategory.RoundDucts);
        private CommonSettingsVM _ovalDuctsConfig = new CommonSettingsVM(ElementCategory.OvalDucts);


        private CommonSettingsVM _pipesFireProtectionConfig = new CommonSettingsVM(ElementCategory.PipesFireProtection);
        private CommonSettingsVM _pipesPlumbingConfig = new CommonSettingsVM(ElementCategory.PipesPlumbing);
        private CommonSettingsVM _pipesSanitaryConfig = new CommonSettingsVM(ElementCategory.PipesSanitary);
        private CommonSettingsVM _pipesHydronicConfig = new CommonSettingsVM(ElementCategory.PipesHydronic);
        private CommonSettingsVM _pipesOtherConfig = new CommonSettingsVM(ElementCategory.PipesOther);

        private CommonSettingsVM _cableTraysConfig = new CommonSettingsVM(ElementCategory.CableTrays);
        private CommonSettingsVM _conduitsConfig = new CommonSettingsVM(ElementCategory.Conduits);
        private CommonSettingsVM _beamsConfig = new CommonSettingsVM(ElementCategory.Beams);

        /// <summary>
        /// This is the same file name that Persist and Get use for "Default Configuration".
        /// GetConfig hands it to ApplicationData.DeserializeXml, which decides the folder.
        /// </summary>
        private static string _configFileName = "DefaultConfiguration.xml";

        #endregion Private Fields & Static Fields

        #region Public Properties

        /// <summary>
        /// Unique identifier .
        /// </summary>
        public string GUID
        {
            get { return _guid; }
            set { _guid = value; }
        } /// <summary>
          /// Stores the name of individual configurations .
          /// </summary>
        public string ConfigurationName
        {
            // This plain setter, like those of GUID and IsPedefinedConfig, raises no change
            // notification, so a bound view does not refresh when the value changes.
            get { return _configurationName; }
            set { _configurationName = value; }
        } /// <summary>
          /// Check whether the object corresponds to a predefined configuration .
          /// </summary>
        public bool IsPedefinedConfig
        {
            get { return _isPedefinedConfig; }
            set { _isPedefinedConfig = value; }
        } /// <summary>
          /// Contains general settings .
          /// </summary>
        [XmlElement("MainSettings")]
        public MainSettingsVM MainSettings
        {
            get { return _mainSettings; }
            set
            {

                SetProperty(ref _mainSettings, value);

            }
        } /// <summary>
          /// Stores a list of all insulation and related settings .
          /// </summary>
        [XmlElement("InsulationSettings")]
        public InsulationSettingsVM InsulationSettings
        {
            get { return _insulationSettings; }
            set
            {
                SetProperty(ref _insulationSettings, value);
            }
        } /// <summary>
          /// Setting configuration for rectangular ducts .
          /// </summary>
        [XmlElement("CommonSettingsRectangularDucts")]
        public CommonSettingsVM RectangularDuctsConfig
        {
            get
            {
                // A null slot, for example one set to null through the setter, is rebuilt here
                // with its category. The rebuilt settings carry none of the marks the constructor
                // sets. Code that reads the field directly does not get this rebuild.
                if (_rectangularDuctsConfig == null)
                {
                    _rectangularDuctsConfig = new CommonSettingsVM(ElementCategory.RectangularDucts);
                }
                return _rectangularDuctsConfig;
            }
            set
            {
                SetProperty(ref _rectangularDuctsConfig, value);
            }
        } /// <summary>
          /// Setup for round ducts .
          /// </summary>
        [XmlElement("CommonSettingsRoundDucts")]
        public CommonSettingsVM RoundDuctsConfig
        {
            get
            {
                if (_roundDuctsConfig == null)
                {
                    _roundDuctsConfig = new CommonSettingsVM(ElementCategory.RoundDucts);
                }
                return _roundDuctsConfig;
            }
            set
            {
                SetProperty(ref _roundDuctsConfig, value);
            }
        } /// <summary>
          /// Configuration settings for oval channels .
          /// </summary>
        [XmlElement("CommonSettingsOvalDucts")]
        public CommonSettingsVM OvalDuctsConfig
        {
            get
            {
                if (_ovalDuctsConfig == null)
                {
                    _ovalDuctsConfig = new CommonSettingsVM(ElementCategory.OvalDucts);
                }
                return _ovalDuctsConfig;
            }
            set
            {
                SetProperty(ref _ovalDuctsConfig, value);
            }
        } /// <summary>
          /// Settings for configuring pipes with fire protection .
          /// </summary>
        [XmlElement("CommonSettingsPipesFireProtection")]
        public CommonSettingsVM PipesFireProtectionConfig
        {
            get
            {
                if (_pipesFireProtectionConfig == null)
                {
                    _pipesFireProtectionConfig = new CommonSettingsVM(ElementCategory.PipesFireProtection);
                }
                return _pipesFireProtectionConfig;
            }
            set
            {
                SetProperty(ref _pipesFireProtectionConfig, value);
            }
        } /// <summary>
          /// Settings for the plumbing pipes are configured .
          /// </summary>
        [XmlElement("CommonSettingsPipesPlumbing")]
        public CommonSettingsVM PipesPlumbingConfig
        {
            get
            {
                if (_pipesPlumbingConfig == null)
                {
                    _pipesPlumbingConfig = new CommonSettingsVM(ElementCategory.PipesPlumbing);
                }
                return _pipesPlumbingConfig;
            }
            set
            {
                SetProperty(ref _pipesPlumbingConfig, value);
            }
        } /// <summary>
          /// Configure hygienic pipe settings .
          /// </summary>
        [XmlElement("CommonSettingsPipesSanitary")]
        public CommonSettingsVM PipesSanitaryConfig
        {
            get
            {
                if (_pipesSanitaryConfig == null)
                {
                    _pipesSanitaryConfig = new CommonSettingsVM(ElementCategory.PipesSanitary);
                }
                return _pipesSanitaryConfig;
            }
            set
            {
                SetProperty(ref _pipesSanitaryConfig, value);
            }
        } /// <summary>
          /// Configure hydronic pipe settings .
          /// </summary>
        [XmlElement("CommonSettingsPipesHydronic")]
        public CommonSettingsVM PipesHydronicConfig
        {
            get
            {
                if (_pipesHydronicConfig == null)
                {
                    _pipesHydronicConfig = new CommonSettingsVM(ElementCategory.PipesHydronic);
                }
                return _pipesHydronicConfig;
            }
            set
            {
                SetProperty(ref _pipesHydronicConfig, value);
            }
        } /// <summary>
          /// Configure pipe settings for other types of systems .
          /// </summary>
        [XmlElement("CommonSettingsPipesOther")]
        public CommonSettingsVM PipesOtherConfig
        {
            get
            {
                if (_pipesOtherConfig == null)
                {
                    _pipesOtherConfig = new CommonSettingsVM(ElementCategory.PipesOther);
                }
                return _pipesOtherConfig;
            }
            set
            {
                SetProperty(ref _pipesOtherConfig, value);
            }
        } /// <summary>
          /// Setting configuration for cable trays .
          /// </summary>
        [XmlElement("CommonSettingsCableTrays")]
        public CommonSettingsVM CableTraysConfig
        {
            get
            {
                if (_cableTraysConfig == null)
                {
                    _cableTraysConfig = new CommonSettingsVM(ElementCategory.CableTrays);
                }
                return _cableTraysConfig;
            }
            set
            {
                SetProperty(ref _cableTraysConfig, value);
            }
        } /// <summary>
          /// Cable conduit configuration settings .
          /// </summary>
        [XmlElement("CommonSettingsConduits")]
        public CommonSettingsVM ConduitsConfig
        {
            get
            {
                if (_conduitsConfig == null)
                {
                    _conduitsConfig = new CommonSettingsVM(ElementCategory.Conduits);
                }
                return _conduitsConfig;
            }
            set
            {
                SetProperty(ref _conduitsConfig, value);
            }
        } /// <summary>
          /// Configure beam settings .
          /// </summary>
        [XmlElement("CommonSettingsBeams")]
        public CommonSettingsVM BeamsConfig
        {
            get
            {
                if (_beamsConfig == null)
                {
                    _beamsConfig = new CommonSettingsVM(ElementCategory.Beams);
                }
                return _beamsConfig;
            }
            set
            {
                SetProperty(ref _beamsConfig, value);
            }
        }
        #endregion Public Properties
        #region Initialization

        /// <summary>
        /// Initializes the instance of the ConfigurationVM class and sets up the necessary settings.
        /// </summary>
        /// <remarks>
        /// This constructor performs two main operations:
        /// 1. Configures the insulation settings by adding a default insulation setting to each insulation collection.
        /// 2. Sets localized markers for common settings, depending on the type of duct, pipe or other element.
        /// 
        /// Localized texts are retrieved from the repository resources via <see cref="CutOpeningMui.GetString(string, string)"/> method.
        /// </remarks>
        public ConfigurationVM()
        {
            // Each insulation group starts with one entry built with 0, so a new configuration has
            // something to match against. When loading from XML, the serializer builds a new
            // InsulationSettingsVM and passes it to the setter, so these entries survive only when
            // the file has no InsulationSettings element.
            InsulationDuctVM insulationDuct = new InsulationDuctVM(0);
            _insulationSettings.DuctsInsulations.Insulations.Add(insulationDuct);

            InsulationPipeVM insulationPipe = new InsulationPipeVM(0);
            _insulationSettings.PipesInsulations.Insulations.Add(insulationPipe);

            InsulationCableTrayVM insulationCableTray = new InsulationCableTrayVM(0);
            _insulationSettings.CableTraysInsulations.Insulations.Add(insulationCableTray);

            InsulationConduitVM insulationConduit = new InsulationConduitVM(0);
            _insulationSettings.ConduitsInsulations.Insulations.Add(insulationConduit);

            InsulationConduitVM insulationBeam = new InsulationConduitVM(0);
            _insulationSettings.BeamsInsulations.Insulations.Add(insulationBeam);

            // Marks come from CutOpeningMui, so a new configuration gets marks in the current UI
            // language. A configuration read from XML gets the stored marks through the category
            // setters instead.
            _rectangularDuctsConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingDuct", "D");

            // Round ducts, conduits and the pipe groups get both a rectangle mark and a round
            // mark. Rectangular ducts, cable trays and beams get only a rectangle mark. Oval ducts
            // get neither here.
            _roundDuctsConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingDuct", "D");
            _roundDuctsConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingRoundDuct", "RD");

            _pipesFireProtectionConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingRoundPipesFireProtection", "PFP");
            _pipesFireProtectionConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingRoundPipesFireProtection", "PFP");

            _pipesPlumbingConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingPipesPlumbing", "PP");
            _pipesPlumbingConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingPipesPlumbingRound", "PP");

            _pipesSanitaryConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingPipesSanitary", "PS");
            _pipesSanitaryConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingPipesSanitaryRound", "PS");

            _pipesHydronicConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingPipesHydronic", "PH");
            _pipesHydronicConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingPipesHydronicRound", "PH");

            _pipesOtherConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingPipesOther", "PO");
            _pipesOtherConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingPipesOtherRound", "PO");


            _cableTraysConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingCableTrays", "CT");

            _conduitsConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingConduits", "C");
            _conduitsConfig.MarkRound = CutOpeningMui.GetString("globalCaptionMarkingConduits", "C");

            _beamsConfig.MarkRectangle = CutOpeningMui.GetString("globalCaptionMarkingBeam", "SB");
        }

       

        #endregion Initialization

        #region Functions

        /// <summary>
        /// Persists the configuration by serializing it to an XML file.
        /// </summary>
        /// <param name="name">The name of the configuration file. If not provided, the configuration name is used.</param>
        /// <remarks>
        /// This method performs the following operations:
        /// 1. Gets the path of the configuration folder.
        /// 2. If the folder does not exist, it is created.
        /// 3. If the configuration name is 'Default Configuration' and the given name is also 'Default Configuration', it is renamed to 'DefaultConfiguration'.
        /// 4. If the provided name is not set, the configuration is serialized to an XML file named as the configuration name.
        /// 5. If the provided name is set, the configuration is serialized to an XML file named as the provided name.
        /// 
        /// Any error is thrown on to the caller, which can then tell that nothing was saved.
        /// </remarks>
        public void Persist(string name = "")
        {
            // Every failure, including folder creation, a name with characters Path.Combine
            // rejects, and serialization errors, is thrown on to the caller, so a configuration
            // is never taken as saved when no file was written.
            try
            {
                string path = ConfigManagerCutOpening.GetCOConfigurationsFolderPath();

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // "Default Configuration" is saved as DefaultConfiguration.xml, the file Get reads
                // for that name. This mapping applies only when both ConfigurationName and name
                // equal it.
                if (ConfigurationName == "Default Configuration" && name == "Default Configuration")
                {
                    name = "DefaultConfiguration";
                }

                // An empty or whitespace name falls back to ConfigurationName. Either way the text
                // goes into the file name unchanged.
                if (string.IsNullOrWhiteSpace(name))
                {
                    ApplicationData.SerializeXmlWithPath(this, Path.Combine(path, this.ConfigurationName + ".xml"));
                }
                else
                {
                    ApplicationData.SerializeXmlWithPath(this, Path.Combine(path, name + ".xml"));
                }
            }
            catch
            {
                throw;
            }
        } /// <summary>
          /// A method that gets an instance of the ConfigurationVM class with the specified configuration name .
          /// </summary>
          /// <param name="configurationName">The name of the configuration to retrieve .</param>
          /// <returns>Returns an instance of the ConfigurationVM class for the specified configuration name. If there is no such configuration, , returns null .</returns>
        public static ConfigurationVM Get(string configurationName)
        {
            try
            {
                // The name maps directly to "<name>.xml" in the configurations folder. A missing
                // or unreadable file, or content that is not a ConfigurationVM, yields null.
                if (configurationName == "Default Configuration")
                {
                    return ApplicationData.DeserializeXmlFromPath(typeof(ConfigurationVM), Path.Combine(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), "DefaultConfiguration.xml"), false) as ConfigurationVM;
                }
                return ApplicationData.DeserializeXmlFromPath(typeof(ConfigurationVM), Path.Combine(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), configurationName + ".xml"), false) as ConfigurationVM;

            }
            catch
            {
            }

            return null;
        } /// <summary>
          /// Gets the corresponding ConfigurationVM object from the configuration file
          /// 
          /// If there is no matching configuration in the file, the default ConfigurationVM object is returned.
          /// </summary>
          /// <returns> ConfigurationVM object</returns>
        public static ConfigurationVM GetConfig()
        {
            // A new default instance is returned when the call yields nothing that is a
            // ConfigurationVM, and also when DeserializeXml throws.
            ConfigurationVM result = null;

            try
            {
                result = ApplicationData.DeserializeXml(typeof(ConfigurationVM), _configFileName) as ConfigurationVM;

                if (result == null)
                {
                    result = new ConfigurationVM();
                }
            }
            catch
            {
                result = new ConfigurationVM();
            }

            return result;
        } /// <summary>
          /// Creates a deep copy of this ConfigurationVM instance.
          /// 
          /// This method serializes the current instance and then deserializes it back into a new instance.
          /// The serialization and deserialization process ensures that all properties are copied,
          /// and all nested objects are also deeply copied, not just their references.
          /// </summary>
          /// <returns>Returns a deep copy of the current ConfigurationVM instance.</returns>
        public ConfigurationVM GetCopy()
        {
            // The copy is an XML round trip, so only what XmlSerializer writes is copied, and the
            // copy keeps the same GUID. There is no catch, so a serialization error reaches the
            // caller.
            return Serializer.DeserializeXml(ObvoTra.Revit.Extentions.Utilities.Serializer.SerializeXml(this), typeof(ConfigurationVM), true) as ConfigurationVM;
        } /// <summary>
          /// This function processes a list of element pairs (<paramref name="htmlPairs"/>) by going through them and checking their geometry against stored offsets, intervals and other settings.
          /// </summary>
          /// <param name="htmlPairs">the list of element pairs on which the processing is done</param>
          /// <remarks>
          /// The function loops through each pair of elements. For each pair, it checks if the element is not an IFC element and its element is not null.
          /// Then it assigns its own category to the element based on geometry.
          /// If the item category is known, it checks whether the dimensions are in the rectangle, whether it meets the interference settings and offsets, and assigns parameters to the marking and elevation of the item.
          /// At the end of the processing, the items were removed from the <paramref name="htmlPairs"/> list that did not comply with the above functionalities.
          /// </remarks>
        public void ProceedCutElements(List<ElementPair> htmlPairs)
        {
            // A null or empty list returns at once with nothing logged or removed.
            if (!htmlPairs.IsNullOrEmpty())
            {
                // Removal is deferred until after the loop because removing from htmlPairs inside
                // the foreach would make the enumerator throw InvalidOperationException. There is
                // no catch in this method, so an exception mid-loop leaves htmlPairs unchanged.
                List<ElementPair> elementsToRemoveAfterProcessing = new List<ElementPair>();

                foreach (var ep in htmlPairs)
                {
                    // Pairs from IFC and pairs whose element is null are neither checked nor
                    // removed. They stay in htmlPairs untouched.
                    if (ep.CuttingElement.IsIFCElement == false && ep.CuttingElement.oElement != null)
                    {
                        // The category is derived again on every call and overwrites any value
                        // already on the pair.
                        ep.CuttingElement.ElementCategory = GlobalParametersOpenings.GetElementCategoryEnumByCutElement(ep.CuttingElement, ep.ElementForm);

                        if (ep.CuttingElement.ElementCategory != ElementCategory.Unknown)
                        {
                            var excludeReason = ExcludeReason.NotExcluded;

                            CommonSettingsVM commonSettings = null;

                            OffsetJoinInterferenceSettingsVM offsetJoinInterferenceSettingsVM = null;

                            switch (ep.CuttingElement.ElementCategory)
                            {
                                #region Assiginig ElementCategories

                                case ElementCategory.RectangularDucts:
                                    commonSettings = _rectangularDuctsConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.RoundDucts:

                                    commonSettings = _roundDuctsConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.OvalDucts:
                                    commonSettings = _ovalDuctsConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);

                                    break;

                                case ElementCategory.PipesFireProtection:
                                    commonSettings = _pipesFireProtectionConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.PipesHydronic:
                                    commonSettings = _pipesHydronicConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.PipesPlumbing:
                                    commonSettings = _pipesPlumbingConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);

                                    break;

                                case ElementCategory.PipesSanitary:
                                    commonSettings = _pipesSanitaryConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);

                                    break;

                                case ElementCategory.PipesOther:
                                    commonSettings = _pipesOtherConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.Conduits:
                                    commonSettings = _conduitsConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.CableTrays:
                                    commonSettings = _cableTraysConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                case ElementCategory.Beams:
                                    commonSettings = _beamsConfig;
                                    offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(ep);
                                    break;

                                default:
                                    // A pair that lands here is also logged and added a second
                                    // time below, because commonSettings stays null. The second
                                    // Remove then finds nothing, unless the same pair occurs twice
                                    // in htmlPairs.
                                    elementsToRemoveAfterProcessing.Add(ep);
                                    break;

                                #endregion Assiginig ElementCategories
                            }
                            // Both settings are required. When no offset, join and interference
                            // settings are found for the pair, it is rejected without any size
                            // check.
                            if (commonSettings != null && offsetJoinInterferenceSettingsVM != null)
                            {
                                #region Checkings

                                #region Rectangle
                                // Order of checks: size first, then presence of interference
                                // rules, then interference, then offsets. A pair rejected at one
                                // step never reaches the later ones.
                                if (!commonSettings.CheckDimensions(ep))
                                {
                                    excludeReason = ExcludeReason.OpeningIsToSmall;
                                }
                                #endregion Rectangle

                                #region Join
                                else
                                {
                                    #region Interference

                                    #region Conditions

                                    // An empty interference rule list rejects the pair before
                                    // CheckForFullInterference runs.
                                    if (offsetJoinInterferenceSettingsVM.Interference.Interferences.Count <= 0)
                                    {
                                        excludeReason = ExcludeReason.NoInterferenceSettings;

                                    }
                                    #endregion conditions

                                    #region  Execution
                                    else if (offsetJoinInterferenceSettingsVM.Interference.CheckForFullInterference(ep, commonSettings.RectanleDimPriority, PerformAction.RemoveRedundand, out InterferenceVM interference) == false)
                                    {
                                        // This path always uses RemoveRedundand. The detailed
                                        // report passes the caller's action instead.
                                        excludeReason = ExcludeReason.DoesNotMeetInterferenceRequirements;
                                    }

                                    else
                                    {
                                        // The out parameter replaces the NotExcluded value set
                                        // above. Only pairs that pass offsets get marking and
                                        // elevation parameters.
                                        offsetJoinInterferenceSettingsVM.Offsets.ProceedCutElement(ep, commonSettings.RectanleDimPriority, out excludeReason);

                                        if (excludeReason == ExcludeReason.NotExcluded)
                                        {
                                            commonSettings.AssignMarkingAndElevationParameters(ep);
                                        }

                                    }
                                    #endregion  Execution


                                    #endregion Interference

                                }

                                #endregion Join
                          


                                #endregion
                            }
                            else
                            {
                                excludeReason = ExcludeReason.OffsetInterferenceJoinOpeningsSettingsNotFound;
                            }
                            if (excludeReason != ExcludeReason.NotExcluded)
                            {
                                CutOpeningLogUtility.WriteLineIfNeeded(excludeReason, ep.CuttingElement.oElement);
                                elementsToRemoveAfterProcessing.Add(ep);
                            }

                        }
                        else
                        {
                            // Unknown categories use a separate log call and are removed like
                            // other rejected pairs.
                            CutOpeningLogUtility.WriteLineIfNeededForNotSupportedElementByConfiguration(ExcludeReason.NotSupportedCuttingElement, ep.CuttingElement.oElement);

                            elementsToRemoveAfterProcessing.Add(ep);
                        }

                    }
                }


                // List.Remove searches from the start for each entry, so removing k pairs from n
                // costs about k times n comparisons.
                if (!elementsToRemoveAfterProcessing.IsNullOrEmpty())
                {
                    foreach (ElementPair ep in elementsToRemoveAfterProcessing)
                    {
                        htmlPairs.Remove(ep);
                    }
                }
            }
        }

        /// <summary>
        /// Mark rejected settings based on cut element pairs.
        /// </summary>
        /// <param name="pairs">List of element pairs to process.</param>
        /// <remarks>
        /// This method processes the provided element pairs and checks if they match any of the existing common settings.
        /// If a match is found, the settings are used to check if the pair element dimensions fit within the defined rectangle.
        /// Then, it checks the interference settings.
        /// If any of the settings are not met, the element pairs are marked as not processed.
        /// </remarks>

        internal void MarkRejectedSettingByCutElements(List<ElementPair> pairs)
        {
            // The five lists are local and are discarded. What remains is the state written on the
            // pairs (ExcludeCategory, ExcludeReason) and the notification circles raised on the
            // settings.
            if (!pairs.IsNullOrEmptyIList())
            {
                List<ElementPair> missigConfigs = new List<ElementPair>();
                List<ElementPair> excludedByConfig = new List<ElementPair>();
                List<ElementPair> notFoundElements = new List<ElementPair>();
                List<ElementPair> notSupportedElements = new List<ElementPair>();
                List<ElementPair> elementsWithError = new List<ElementPair>();

                ProceedCutElementsForDetailedReport(pairs, missigConfigs, excludedByConfig, notFoundElements, notSupportedElements, elementsWithError, PerformAction.AddFromHtmlExport);

            }
        } /// <summary>
          /// Adds missing configuration settings for cut element pairs.
          /// </summary>
          /// <param name="pairs">List of element pairs to process.</param>
          /// <remarks>
          /// This method processes the provided element pairs and checks if there are any missing configuration settings. 
          /// It then calls the `ProceedCutElementsForDetailedReport` method to fix the configuration settings.
          /// </remarks>

        internal void AddMisssingSettingByCutElements(List<ElementPair> pairs)
        {
            // Same pass as MarkRejectedSettingByCutElements, but with AddMissing. That action is
            // handed on to the insulation, interference, offset and join lookups, which decide
            // what it changes.
            if (!pairs.IsNullOrEmptyIList())
            {
                List<ElementPair> missigConfigs = new List<ElementPair>();
                List<ElementPair> excludedByConfig = new List<ElementPair>();
                List<ElementPair> notFoundElements = new List<ElementPair>();
                List<ElementPair> notSupportedElements = new List<ElementPair>();
                List<ElementPair> elementsWithError = new List<ElementPair>();

                ProceedCutElementsForDetailedReport(pairs, missigConfigs, excludedByConfig, notFoundElements, notSupportedElements, elementsWithError, PerformAction.AddMissing);
            }
        }
        /// <summary>
        /// Processes cut element pairs for detailed reporting.
        /// </summary>
        /// <param name="htmlPairs">List of element pairs to process.</param>
        /// <param name="missigConfigs">List to store element pairs with missing configuration.</param>
        /// <param name="excludedByConfig">List to store element pairs excluded by configuration.</param>
        /// <param name="notFoundElements">List to store element pairs with not found elements.</param>
        /// <param name="notSupportedElements">List to store element pairs with not supported elements.</param>
        /// <param name="elementsWithError">List to store element pairs with errors.</param>
        /// <param name="action">Specifies the action to perform.</param>
        /// <remarks>
        /// This method goes through each pair of elements and performs various operations such as assigning parameters,
        /// checking dimensions, checking interferences, checking offsets, etc. 
        /// The processed element pairs are then categorized based on the exclusion reason and added to the appropriate list.
        /// </remarks>
        public void ProceedCutElementsForDetailedReport(List<ElementPair> htmlPairs, List<ElementPair> missigConfigs, List<ElementPair> excludedByConfig, List<ElementPair> notFoundElements, List<ElementPair> notSupportedElements, List<ElementPair> elementsWithError, PerformAction action)
        {
            // With a null or empty list the loop is skipped, but the final filter on
            // excludedByConfig still runs.
            if (!htmlPairs.IsNullOrEmpty())
            {
                foreach (var elementPair in htmlPairs)
                {
                    try
                    {
                        // A pair whose element is not in the model is filed under NotFoundInModel
                        // without any category lookup.
                        if (elementPair.CuttingElement.oElement != null)
                        {
                            // The category is derived only while it is still Unknown, so a value
                            // set by an earlier call or by ProceedCutElements is kept. Unlike
                            // ProceedCutElements, IFC pairs are not skipped here.
                            if (elementPair.CuttingElement.ElementCategory == ElementCategory.Unknown)
                            {
                                elementPair.CuttingElement.ElementCategory = GlobalParametersOpenings.GetElementCategoryEnumByCutElement(elementPair.CuttingElement, elementPair.ElementForm);
                            }

                            if (elementPair.CuttingElement.ElementCategory != ElementCategory.Unknown)
                            {
                                // Any category that GetCommonSettings does not list returns null.
                                // The CheckDimensions call below then throws, and the catch files
                                // the pair under Invalid with UnexpectedErrorOccured.
                                var commonSettings = GetCommonSettings(elementPair.CuttingElement.ElementCategory);
                                #region Rectangle
                                // A failed size check does not stop processing. The pair still
                                // goes through insulation, interference, offsets and join. A later
                                // step may overwrite its category and reason, or may keep this
                                // reason and only add notification circles.
                                if (!commonSettings.CheckDimensions(elementPair))
                                {
                                    elementPair.ExcludeCategory = ExcludeCategory.RejectedByConfiguration;
                                    elementPair.ExcludeReason = ExcludeReason.OpeningIsToSmall;

                                    excludedByConfig.Add(elementPair);

                                }
                                #endregion Rectangle
                                // No insulation group for the category leads to
                                // InsulationNotFound, with no circle raised on any insulation
                                // group.
                                var insulationSettings = InsulationSettings.GetInsulationSettings(elementPair.CuttingElement.ElementCategory);

                                if (insulationSettings != null)
                                {
                                    // The insulation entry is chosen by the pair's
                                    // InsulationThickness, and the action is passed along to the
                                    // lookup.
                                    var apropriateInsulation = insulationSettings.GetApropriateInsulation(elementPair.CuttingElement.InsulationThickness, action);

                                    if (apropriateInsulation != null)
                                    {
                                        // Circles are only ever switched on during this pass. They
                                        // are cleared again by ResetNotification.
                                        if (apropriateInsulation.ShowNotificationCircle)
                                        {
                                            insulationSettings.ShowNotificationCircle = true;
                                        }
                                        // ElementCat is written on the shared insulation entry, so
                                        // after the loop it holds the category of the last pair
                                        // matched to that entry.
                                        apropriateInsulation.ElementCat = elementPair.CuttingElement.ElementCategory;

                                        // A null interference object is treated as missing
                                        // interference settings, not as a rejection.
                                        if (apropriateInsulation.OffsetJoinInterferenceSettings.Interference != null)
                                        {
                                            #region Interference

                                            if (!apropriateInsulation.OffsetJoinInterferenceSettings.Interference.CheckForFullInterference(elementPair, commonSettings.RectanleDimPriority, action, out InterferenceVM interferencByDepth))
                                            {
                                                apropriateInsulation.OffsetJoinInterferenceSettings.Interference.ShowNotificationCircle = true;

                                                // A failed check counts as a rejection by
                                                // configuration only when a matching interference
                                                // entry came back and that entry was not flagged.
                                                // With no entry, or a flagged one, the failure is
                                                // filed as missing configuration instead.
                                                if (interferencByDepth != null && !interferencByDepth.ShowNotificationCircle)
                                                {
                                                    // The pair may already be in excludedByConfig from
                                                    // the size check. Removing it by PairGuid before
                                                    // adding it again leaves a single entry, now
                                                    // carrying the interference reason.
                                                    excludedByConfig.RemoveAll(x => x.PairGuid == elementPair.PairGuid);
                                                    elementPair.ExcludeCategory = ExcludeCategory.RejectedByConfiguration;
                                                    elementPair.ExcludeReason = ExcludeReason.DoesNotMeetInterferenceRequirements;
                                                    excludedByConfig.Add(elementPair);
                                                }
                                                else
                                                {

                                                    elementPair.ExcludeCategory = ExcludeCategory.MissingConfiguration;
                                                    elementPair.ExcludeReason = ExcludeReason.NoInterferenceSettings;

                                                    missigConfigs.Add(elementPair);
                                                }
                                            }
                                            else if (interferencByDepth != null && !(interferencByDepth.FullInterference || elementPair.FullIntersect))
                                            {
                                                elementPair.DepthOffset = interferencByDepth.DepthOffset; // just as a reminder for the client
                                            }
                                            #endregion Interference

                                            // AddFromHtmlExport stops after the interference
                                            // check. Offsets and join are neither checked nor
                                            // flagged, and no marking is assigned in this pass.
                                            if (action != PerformAction.AddFromHtmlExport)
                                            {
                                                #region Offsets
                                                var excludeReason_Offset = ExcludeReason.NotExcluded;

                                                // The initial value is overwritten by the out
                                                // parameter.
                                                apropriateInsulation.OffsetJoinInterferenceSettings.Offsets.ProceedCutElement(elementPair, commonSettings.RectanleDimPriority, out excludeReason_Offset, action);

                                                if (excludeReason_Offset != ExcludeReason.NotExcluded)
                                                {
                                                    apropriateInsulation.OffsetJoinInterferenceSettings.Offsets.ShowNotificationCircle = true;

                                                    // The first recorded reason wins. If size or
                                                    // interference already rejected the pair, the offset
                                                    // failure only raises the circle and does not
                                                    // replace ExcludeReason. ExcludeReason is never
                                                    // reset in this method, so a reason already on the
                                                    // pair when it arrives also keeps offset and join
                                                    // reasons from being recorded.
                                                    if (elementPair.ExcludeReason == ExcludeReason.NotExcluded)
                                                    {
                                                        elementPair.ExcludeCategory = ExcludeCategory.MissingConfiguration;
                                                        elementPair.ExcludeReason = excludeReason_Offset;
                                                        missigConfigs.Add(elementPair);
                                                    }
                                                }
                                                else
                                                {
                                                    // Marking and elevation are written whenever offsets
                                                    // pass, even for a pair already rejected here by
                                                    // size or interference.
                                                    commonSettings.AssignMarkingAndElevationParameters(elementPair);
                                                }
                                                #endregion Offsets
                                                
                                                #region Join
                                                // Join settings are looked up even when offsets
                                                // failed. A null result means no join rule matches
                                                // this pair.
                                                if (apropriateInsulation.OffsetJoinInterferenceSettings.JoinOpenings.GetJoinOpeningSettings(elementPair, commonSettings.RectanleDimPriority, action) == null)
                                                {
                                                    apropriateInsulation.OffsetJoinInterferenceSettings.JoinOpenings.ShowNotificationCircle = true;

                                                    if (elementPair.ExcludeReason == ExcludeReason.NotExcluded)
                                                    {
                                                        elementPair.ExcludeCategory = ExcludeCategory.MissingConfiguration;
                                                        elementPair.ExcludeReason = ExcludeReason.NoJoinSettings;
                                                        missigConfigs.Add(elementPair);
                                                    }
                                                }
                                                #endregion Join
                                            }
                                        }
                                        else
                                        {
                                            elementPair.ExcludeCategory = ExcludeCategory.MissingConfiguration;
                                            elementPair.ExcludeReason = ExcludeReason.NoInterferenceSettings;
                                            missigConfigs.Add(elementPair);
                                        }
                                    }
                                    else
                                    {
                                        insulationSettings.ShowNotificationCircle = true;
                                        elementPair.ExcludeCategory = ExcludeCategory.MissingConfiguration;
                                        elementPair.ExcludeReason = ExcludeReason.InsulationNotFound;
                                        // CutOffset takes the insulation thickness for reporting.
                                        // If reading it throws, the pair is still listed under
                                        // missing configuration.
                                        try
                                        {
                                            elementPair.CutOffset = elementPair.CuttingElement.InsulationThickness;
                                        }
                                        catch { }
                                        missigConfigs.Add(elementPair);
                                    }
                                }
                                else
                                {
                                    elementPair.ExcludeCategory = ExcludeCategory.MissingConfiguration;
                                    elementPair.ExcludeReason = ExcludeReason.InsulationNotFound;
                                    try
                                    {
                                        elementPair.CutOffset = elementPair.CuttingElement.InsulationThickness;
                                    }
                                    catch { }
                                    missigConfigs.Add(elementPair);
                                }

                                // show circle for the parent common settings if any other settings produced an error
                                if (elementPair.ExcludeReason != ExcludeReason.NotExcluded && elementPair.ExcludeReason != ExcludeReason.InsulationNotFound)
                                {
                                    // InsulationNotFound is left out because that case flags the
                                    // insulation group, where one exists, instead of the category
                                    // settings.
                                    commonSettings.ShowNotificationCircle = true;
                                }
                            }
                            else
                            {
                                elementPair.ExcludeCategory = ExcludeCategory.NotSupportedElement;
                                elementPair.ExcludeReason = ExcludeReason.NotSupportedCuttingElement;
                                notSupportedElements.Add(elementPair);
                            }
                        }
                        else if (elementPair.CuttingElement.oElement == null)
                        {
                            elementPair.ExcludeCategory = ExcludeCategory.NotFoundInModel;
                            elementPair.ExcludeReason = ExcludeReason.CuttingElementNotFound;
                            notFoundElements.Add(elementPair);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A null entry in htmlPairs throws on its first member access and ends up
                        // here, so it is skipped without being listed anywhere.
                        if (elementPair != null)
                        {
                            elementPair.ExcludeCategory = ExcludeCategory.Invalid;
                            elementPair.ExcludeReason = ExcludeReason.UnexpectedErrorOccured;
                            elementPair.ExcludeErrorMessage = ex.Message;
                            elementsWithError.Add(elementPair);
                        }
                    }
                }
            }
            if (!excludedByConfig.IsNullOrEmptyIList())
            {
                // A pair can land in excludedByConfig and later be moved to missing, not found or
                // error by a later step that overwrites ExcludeCategory. This filter keeps only
                // the pairs still marked RejectedByConfiguration. For example, a pair that fails
                // the size check and then finds no insulation ends up with MissingConfiguration
                // and InsulationNotFound, so it is reported once, under missigConfigs.
                excludedByConfig.RemoveAll(x => x.ExcludeCategory != ExcludeCategory.RejectedByConfiguration);
            }
        }

        /// <summary>
        /// Gets the common setting for a specific element category.
        /// </summary>
        /// <param name="elementCategory">The element category for which to get the common setting.</param>
        /// <returns>The common setting for the specified element category.</returns>
        /// <remarks>This method determines the common setting based on the provided element category.</remarks>
        public CommonSettingsVM GetCommonSettings(ElementCategory elementCategory)
        {
            // This method goes through the properties, so null slots are rebuilt. Undefined gets a
            // new CommonSettingsVM that is not stored. Unknown and any unlisted value return null.
            CommonSettingsVM commonSettings = null;

            try
            {
                switch (elementCategory)
                {
                    case ElementCategory.RectangularDucts:
                        commonSettings = RectangularDuctsConfig;
                        break;

                    case ElementCategory.RoundDucts:
                        commonSettings = RoundDuctsConfig;
                        break;

                    case ElementCategory.OvalDucts:
                        commonSettings = OvalDuctsConfig;
                        break;

                    case ElementCategory.PipesFireProtection:
                        commonSettings = PipesFireProtectionConfig;
                        break;

                    case ElementCategory.PipesHydronic:
                        commonSettings = PipesHydronicConfig;
                        break;

                    case ElementCategory.PipesPlumbing:
                        commonSettings = PipesPlumbingConfig;
                        break;

                    case ElementCategory.PipesSanitary:
                        commonSettings = PipesSanitaryConfig;
                        break;

                    case ElementCategory.PipesOther:
                        commonSettings = PipesOtherConfig;
                        break;

                    case ElementCategory.Conduits:
                        commonSettings = ConduitsConfig;
                        break;

                    case ElementCategory.CableTrays:
                        commonSettings = CableTraysConfig;
                        break;

                    case ElementCategory.Beams:
                        commonSettings = BeamsConfig;
                        break;

                    case ElementCategory.Undefined:
                        return new CommonSettingsVM();
                    default:

                        break;
                }
            }
            catch
            {
            }

            return commonSettings;
        } /// <summary>
          /// Returns the common settings and the settings for interference and header sizes for an element pair
          /// </summary>
          /// <param name="elementPair">the element pair, its category and design variant</param>
          /// <param name="commonSettings">output parameter - common settings</param>
          /// <param name="offsetJoinInterferenceSettingsVM">output parameter - settings for interference and header sizes</param>
        public void GetSettingsForElementPair(ElementPair elementPair, out CommonSettingsVM commonSettings, out OffsetJoinInterferenceSettingsVM offsetJoinInterferenceSettingsVM)
        {
            // This method reads the category already on the pair and does not derive it. It also
            // reads the fields directly, so a category slot set to null comes back as null rather
            // than being rebuilt by the property getter.
            if (elementPair.CuttingElement != null)
            {
                switch (elementPair.CuttingElement.ElementCategory)
                {
                    case ElementCategory.RectangularDucts:
                        commonSettings = _rectangularDuctsConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.RoundDucts:
                        commonSettings = _roundDuctsConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.OvalDucts:
                        commonSettings = _ovalDuctsConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.PipesFireProtection:
                        commonSettings = _pipesFireProtectionConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);

                        return;

                    case ElementCategory.PipesHydronic:
                        commonSettings = _pipesHydronicConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.PipesPlumbing:
                        commonSettings = _pipesPlumbingConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.PipesSanitary:
                        commonSettings = _pipesSanitaryConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.PipesOther:
                        commonSettings = _pipesOtherConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.Conduits:
                        commonSettings = _conduitsConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.CableTrays:
                        commonSettings = _cableTraysConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    case ElementCategory.Beams:
                        commonSettings = _beamsConfig;
                        offsetJoinInterferenceSettingsVM = InsulationSettings.GetOffsetJoinInterferenceSettings(elementPair);
                        return;

                    default:
                        commonSettings = null;
                        offsetJoinInterferenceSettingsVM = null;
                        return;
                }
            }
            commonSettings = null;
            offsetJoinInterferenceSettingsVM = null;
        } /// <summary>
          /// Collects joinery data for a given element pair.
          /// </summary>
          /// <param name="elementPair">The element pair to collect joinery data for.</param>
          /// <remarks>
          /// This method collects joinery data for the specified element pair based on common settings and offset join interference settings.
          /// It then assigns the collected joinery data to the element pair.
          /// Additionally, if the element pair has sub-element pairs, this method recursively collects joinery data for each sub-element pair.
          /// </remarks>
        public void CollectJoineryDataForElementPair(ElementPair elementPair)
        {
            if (elementPair != null)
            {
                // The offset and join settings are looked up together with the common settings.
                // Without both, no join data is collected for this pair, but its children are
                // still processed.
                CommonSettingsVM commonSettings = null;
                OffsetJoinInterferenceSettingsVM offsetJoinInterferenceSettingsVM = null;

                GetSettingsForElementPair(elementPair, out commonSettings, out offsetJoinInterferenceSettingsVM);

                // Join data is collected only when a join rule list exists and holds at least one
                // entry. Otherwise the pair keeps whatever JoinerySettings it already had.
                if (commonSettings != null && offsetJoinInterferenceSettingsVM != null && offsetJoinInterferenceSettingsVM.JoinOpenings != null
                    && !offsetJoinInterferenceSettingsVM.JoinOpenings.JoinOpenings.IsNullOrEmpty())
                {
                    JoinOpeningsVM joinOpeningsSettings = offsetJoinInterferenceSettingsVM.JoinOpenings.GetJoinOpeningSettings(elementPair, commonSettings.RectanleDimPriority, PerformAction.RemoveRedundand);

                    if (joinOpeningsSettings != null)
                    {

                        // IntersectionOffsetFeet is passed as stored, in feet, per its name.
                        elementPair.JoinerySettings = new JoineryData(joinOpeningsSettings.Insulation, joinOpeningsSettings.IntersectionOffsetFeet, joinOpeningsSettings.AutoJoin);
                    }
                }
                if (!elementPair.SubElementPairs.IsNullOrEmpty())
                {
                    foreach (var subElementPair in elementPair.SubElementPairs)
                    {
                        CollectJoineryDataForElementPair(subElementPair);
                    }
                    // Children are processed before this check. If any child has AutoJoin, the
                    // parent's JoinerySettings from its own rule are replaced by a new value with
                    // AutoJoin set to true.
                    if (elementPair.SubElementPairs.Any(x => x.JoinerySettings != null && x.JoinerySettings.AutoJoin))
                    {
                        elementPair.JoinerySettings = new JoineryData()
                        {
                            AutoJoin = true,
                            IntersectionOffsetTollerance = elementPair.SubElementPairs.Where(x => x.JoinerySettings != null).Max(x => x.JoinerySettings.IntersectionOffsetTollerance),
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Assigns missing data to a collection of element pairs.
        /// </summary>
        /// <param name="elementPairs">The collection of element pairs to assign data to.</param>
        /// <remarks>
        /// This method assigns missing parameters if needed and assigns default marking value if needed to the given element pairs.
        /// </remarks>

        public void AssignMissingOpeningsData(List<ElementPair> elementPairs)
        {
            if (!elementPairs.IsNullOrEmptyIList())
            {
                // Parameters are handled before default markings.
                AssignParametersIfNeeded(elementPairs);
                AssignDefaultMarkingValueIfNeeded(elementPairs);
            }
        } /// <summary>
          /// Assigns missing opening data to the specified element pair.
          /// </summary>
          /// <param name="elementPair">The element pair for which to assign missing opening data.</param>
          /// <remarks>
          /// This method assigns the default marking value if needed to the specified element pair.
          /// If the element pair has sub-element pairs, it follows the same process for each sub-element pair.
          /// If the processed by configuration name is not set for the element pair, it sets it to the current configuration name.
          /// </remarks>
        public void AssignMissingOpeningsData(ElementPair elementPair)
        {
            // Any exception is swallowed, so a failure on one pair leaves its remaining steps
            // undone without notice.
            try
            {
                if (elementPair != null)
                {
                    // Sub-pairs only get markings through the list overload. ProcessedByConfigName
                    // is set on this pair alone.
                    AssignDefaultMarkingValueIfNeeded(elementPair);

                    if (!elementPair.SubElementPairs.IsNullOrEmptyIList())
                    {
                        AssignMissingOpeningsData(elementPair.SubElementPairs);
                    }

                    #region settting default assigned parameters


                    // An existing name is kept, so a pair keeps the name of the configuration that
                    // first processed it.
                    if (string.IsNullOrWhiteSpace(elementPair.ProcessedByConfigName))
                    {
                        elementPair.ProcessedByConfigName = ConfigurationName;
                    }
                    #endregion settting default assigned parameters
                }
            }
            catch
            {

            }
        } /// <summary>
          /// Assigns parameters to the given list of element pairs if needed.
          /// </summary>
          /// <param name="elementPairs">The list of element pairs to check and assign parameters to.</param>
          /// <remarks>
          /// This method iterates through the list of element pairs and checks if the list is not null or empty.
          /// If it is not empty, it checks if the sub-element pairs of each element are not null or empty.
          /// If they are not empty, it processes the sub-element pairs the same way.
          /// </remarks>

        public void AssignParametersIfNeeded(List<ElementPair> elementPairs)
        {
            if (!elementPairs.IsNullOrEmptyIList())
            {

                foreach (ElementPair elementPair in elementPairs)
                {
                    if (!elementPair.SubElementPairs.IsNullOrEmptyIList())
                    {
                        AssignParametersIfNeeded(elementPair.SubElementPairs);
                    }
                }
            }
        } /// <summary>
          /// Assigns default marking value if needed for a collection of element pairs.
          /// </summary>
          /// <param name="elementPairs">The collection of element pairs to assign default marking values to.</param>
          /// <remarks>
          /// This method iterates through the collection of element pairs and checks if the collection is not null or empty.
          /// If it is not empty, it assigns the default marking value to each element pair.
          /// If the sub-element pairs of an element are not null or empty, it calls the AssignParametersIfNeeded method for them.
          /// </remarks>

        public void AssignDefaultMarkingValueIfNeeded(List<ElementPair> elementPairs)
        {
            if (!elementPairs.IsNullOrEmptyIList())
            {
                foreach (ElementPair elementPair in elementPairs)
                {
                    AssignDefaultMarkingValueIfNeeded(elementPair);

                    if (!elementPair.SubElementPairs.IsNullOrEmptyIList())
                    {
                        AssignParametersIfNeeded(elementPair.SubElementPairs);
                    }
                }
            }
        } /// <summary>
          /// Assigns a default marking value if needed for a given element pair.
          /// </summary>
          /// <param name="elementPair">The element pair for which to assign the default marking value.</param>
          /// <remarks>
          /// This method assigns a default marking value for the specified element pair if the marking value is currently empty.
          /// It retrieves the common settings and offset join interference settings for the element pair using the GetSettingsForElementPair method.
          /// Then, if the common settings object is not null, it assigns the marking and elevation parameters for the element pair using the AssignMarkingAndElevationParameters method.
          /// </remarks>
        private void AssignDefaultMarkingValueIfNeeded(ElementPair elementPair)
        {
            try
            {
                // Only pairs with an empty or whitespace MarkingValue are touched. An existing
                // marking is never overwritten here.
                if (elementPair != null && string.IsNullOrWhiteSpace(elementPair.MarkingValue))
                {
                    CommonSettingsVM commonSettings = null;

                    OffsetJoinInterferenceSettingsVM offsetJoinInterferenceSettingsVM = null;

                    // The category must already be on the pair. Unknown or null slots give null
                    // settings, and nothing is assigned.
                    GetSettingsForElementPair(elementPair, out commonSettings, out offsetJoinInterferenceSettingsVM);

                    if (commonSettings != null)
                    {
                        commonSettings.AssignMarkingAndElevationParameters(elementPair);
                    }
                }
            }
            catch
            {
            }
        } /// <summary>
          /// This function resets the notification settings for all elements, insulations and their settings. 
          /// </summary>
          /// <remarks>
          /// This function resets the notification settings for all elements, insulations and their settings. 
          /// The settings are then restored by calling the appropriate functions.
          /// </remarks>
        public void ResetNotification()
        {
            if (MainSettings != null)
            {

                MainSettings.ShowNotificationCircle = false;

            }
            if (InsulationSettings != null)
            {
                // The returned object is the one passed in, so the assignment changes no
                // reference.
                InsulationSettings = ResetInsulationOffsetJoinAndInterferenceSettingsNotification(InsulationSettings);
            }

            // Reading through the properties rebuilds any null category slot before it is reset.
            // Each reset method returns the same instance it receives.
            RectangularDuctsConfig = ResetNotificationForCommonSettingsObject(RectangularDuctsConfig);
            RoundDuctsConfig = ResetNotificationForCommonSettingsObject(RoundDuctsConfig);
            OvalDuctsConfig = ResetNotificationForCommonSettingsObject(OvalDuctsConfig);

            PipesFireProtectionConfig = ResetNotificationForCommonSettingsObject(PipesFireProtectionConfig);

            PipesPlumbingConfig = ResetNotificationForCommonSettingsObject(PipesPlumbingConfig);
            PipesSanitaryConfig = ResetNotificationForCommonSettingsObject(PipesSanitaryConfig);

            PipesHydronicConfig = ResetNotificationForCommonSettingsObject(PipesHydronicConfig);
            PipesOtherConfig = ResetNotificationForCommonSettingsObject(PipesOtherConfig);

            CableTraysConfig = ResetNotificationForCommonSettingsObject(CableTraysConfig);

            ConduitsConfig = ResetNotificationForCommonSettingsObject(ConduitsConfig);
            BeamsConfig = ResetNotificationForCommonSettingsObject(BeamsConfig);


        }
        /// <summary>
        /// Reset the notification circle for insulation, offset join and interference settings.
        /// </summary>
        /// <param name="insulationSettings">The insulation settings to reset.</param>
        /// <returns>The insulation settings with reset notification circle.</returns>
        public InsulationSettingsVM ResetInsulationOffsetJoinAndInterferenceSettingsNotification(InsulationSettingsVM insulationSettings)
        {

            try
            {
                if (insulationSettings != null)
                {
                    // Group flags are cleared first, then the flags inside each insulation entry's
                    // offset, join and interference settings.
                    insulationSettings.ShowNotificationCircle = false;
                    if (insulationSettings.CableTraysInsulations != null)
                    {
                        insulationSettings.CableTraysInsulations.ShowNotificationCircle = false;
                        if (!insulationSettings.CableTraysInsulations.Insulations.IsNullOrEmptyIList())
                        {
                            foreach (var item in insulationSettings.CableTraysInsulations.Insulations)
                            {
                                if (item.OffsetJoinInterferenceSettings != null)
                                {
                                    ResetInsulationOffsetJoinAndInterferenceSettingsNotification(item.OffsetJoinInterferenceSettings);
                                }
                            }
                        }
                    }
                    if (insulationSettings.ConduitsInsulations != null)
                    {
                        insulationSettings.ConduitsInsulations.ShowNotificationCircle = false;
                        if (!insulationSettings.ConduitsInsulations.Insulations.IsNullOrEmptyIList())
                        {
                            foreach (var item in insulationSettings.ConduitsInsulations.Insulations)
                            {
                                if (item.OffsetJoinInterferenceSettings != null)
                                {
                                    ResetInsulationOffsetJoinAndInterferenceSettingsNotification(item.OffsetJoinInterferenceSettings);
                                }
                            }
                        }
                    }
                    if (insulationSettings.DuctsInsulations != null)
                    {
                        insulationSettings.DuctsInsulations.ShowNotificationCircle = false;
                        if (!insulationSettings.DuctsInsulations.Insulations.IsNullOrEmptyIList())
                        {
                            foreach (var item in insulationSettings.DuctsInsulations.Insulations)
                            {
                                if (item.OffsetJoinInterferenceSettings != null)
                                {
                                    ResetInsulationOffsetJoinAndInterferenceSettingsNotification(item.OffsetJoinInterferenceSettings);
                                }
                            }
                        }
                    }
                    if (insulationSettings.BeamsInsulations != null)
                    {
                        insulationSettings.BeamsInsulations.ShowNotificationCircle = false;
                        if (!insulationSettings.BeamsInsulations.Insulations.IsNullOrEmptyIList())
                        {
                            foreach (var item in insulationSettings.BeamsInsulations.Insulations)
                            {
                                if (item.OffsetJoinInterferenceSettings != null)
                                {
                                    ResetInsulationOffsetJoinAndInterferenceSettingsNotification(item.OffsetJoinInterferenceSettings);
                                }
                            }
                        }
                    }
                    if (insulationSettings.PipesInsulations != null)
                    {
                        insulationSettings.PipesInsulations.ShowNotificationCircle = false;
                        if (!insulationSettings.PipesInsulations.Insulations.IsNullOrEmptyIList())
                        {
                            foreach (var item in insulationSettings.PipesInsulations.Insulations)
                            {
                                if (item.OffsetJoinInterferenceSettings != null)
                                {
                                    ResetInsulationOffsetJoinAndInterferenceSettingsNotification(item.OffsetJoinInterferenceSettings);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return insulationSettings;
        }
        /// <summary>
        /// This function clears the "show circle notification" attribute on all offset, join openings and interference settings objects.
        /// </summary>
        /// <param name="offsetJoinInterferenceSettingsVM">The object to be modified.</param>
        /// <remarks>
        /// The function clears the notification attribute on all elements in the offset, join openings and interference settings objects. This is needed for the client to be able to show the notification again after it has been cleared.
        /// </remarks>
        public void ResetInsulationOffsetJoinAndInterferenceSettingsNotification(OffsetJoinInterferenceSettingsVM offsetJoinInterferenceSettingsVM)
        {
            try
            {
                if (offsetJoinInterferenceSettingsVM != null)
                {
                    // Each container flag and each item flag are cleared separately, because the
                    // detailed report sets them independently.
                    offsetJoinInterferenceSettingsVM.ShowNotificationCircle = false;
                    if (offsetJoinInterferenceSettingsVM.Offsets != null)
                    {

                        offsetJoinInterferenceSettingsVM.Offsets.ShowNotificationCircle = false;
                        if (!offsetJoinInterferenceSettingsVM.Offsets.Offsets.IsNullOrEmptyIList())
                        {
                            foreach (var item in offsetJoinInterferenceSettingsVM.Offsets.Offsets)
                            {
                                item.ShowNotificationCircle = false;
                            }
                        }
                    }
                    if (offsetJoinInterferenceSettingsVM.JoinOpenings != null)
                    {
                        offsetJoinInterferenceSettingsVM.JoinOpenings.ShowNotificationCircle = false;
                        if (!offsetJoinInterferenceSettingsVM.JoinOpenings.JoinOpenings.IsNullOrEmptyIList())
                        {
                            foreach (var item in offsetJoinInterferenceSettingsVM.JoinOpenings.JoinOpenings)
                            {
                                item.ShowNotificationCircle = false;
                            }
                        }
                    }
                    if (offsetJoinInterferenceSettingsVM.Interference != null)
                    {
                        offsetJoinInterferenceSettingsVM.Interference.ShowNotificationCircle = false;
                        if (!offsetJoinInterferenceSettingsVM.Interference.Interferences.IsNullOrEmptyIList())
                        {
                            foreach (var item in offsetJoinInterferenceSettingsVM.Interference.Interferences)
                            {
                                item.ShowNotificationCircle = false;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        } /// <summary>
          /// Resets the notification for a common settings object by setting the ShowNotificationCircle property to false.
          /// </summary>
          /// <param name="commonSettingsVM">The common settings object for which to reset the notification.</param>
          /// <returns>The common settings object with the ShowNotificationCircle property set to false.</returns>
        public CommonSettingsVM ResetNotificationForCommonSettingsObject(CommonSettingsVM commonSettingsVM)
        {
            try
            {
                if (commonSettingsVM != null)
                {
                    commonSettingsVM.ShowNotificationCircle = false;
                }

            }
            catch
            {
            }
            return commonSettingsVM;
        }

        /// <summary>
        /// Corrects the settings if needed.
        /// </summary>
        /// <remarks>
        /// This method corrects the settings for different types of insulation, if necessary, by calling the corresponding methods on the InsulationSettings object.
        /// </remarks>
        public void CorrectSettingsIfNeeded()
        {
            try
            {
                // Groups that are null are skipped. A throw in one group is swallowed and leaves
                // all groups after it uncorrected, so the call order decides which groups still
                // run.
                if (InsulationSettings != null)
                {
                    InsulationSettings.BeamsInsulations?.CorrectSettingsIfNeeded();
                    InsulationSettings.CableTraysInsulations?.CorrectSettingsIfNeeded();
                    InsulationSettings.ConduitsInsulations?.CorrectSettingsIfNeeded();
                    InsulationSettings.DuctsInsulations?.CorrectSettingsIfNeeded();
                    InsulationSettings.PipesInsulations?.CorrectSettingsIfNeeded();
                }
            }
            catch (Exception)
            {
            }

        } /// <summary>
          /// Gets the current configuration.
          /// 
          /// This function first gets the path to the configurations folder.
          /// Then it uses a RepositoryManagerFactory to get the current configuration,
          /// passing the path and a DefaultInterferenceConfigFactory object as arguments.
          /// </summary>
          /// <returns>The current configuration.</returns>
        public static ConfigurationVM GetCurrentConfig()
        {
            string path = ConfigManagerCutOpening.GetCOConfigurationsFolderPath();
            // There is no catch here, unlike Get and GetConfig, so failures from the repository
            // manager reach the caller.
            return new RepositoryManagerFactory<ConfigurationVM>().GetCurrentConfig(path, null, new DefaultInterferenceConfigFactory());
        }

        #endregion Functions
    }
}

/*
 * Builds the settings tree for the smart assemblies window and keeps each tab's picture matched to
 * the current settings. SmartAssembliesTreeWindowVM subscribes one handler, SettingsChangeed, to
 * change events from the settings view model and several of its parts. It then fills TreeNodes
 * with four nodes of tab providers. On any such event the handler walks every node and tab and, by
 * reflection, calls the tab's public RefreshTabImages(settings) if it has one. Each provider
 * builds an image file name from a base name plus letter codes chosen by settings values, so the
 * tab picture reflects the chosen options.
 */
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes;
using ObvoTra.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using Autodesk.Revit.DB;
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Media;
using Autodesk.Revit.UI;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using Prism.Events;
using Ac.Mui;

namespace ObvoTra.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Plain holder for a tree node's caption, image paths, visibility and tag, all set through the
    /// constructor. The setters only store values and raise no change notification, so a bound view
    /// sees a later change only when it reads the property again.
    /// </summary>
    public class TreeNodeInfoVM
    
    {
        private string _displayName = String.Empty;
        private string _resourceImage;
        private string _previewResourceImage;

        public string PreviewResourceImage
        {
            get { return _previewResourceImage; }
            set { _previewResourceImage = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                
            }
        }

        public string ResourceImage
        {
            get { return _resourceImage; }
            set
            {
                _resourceImage = value;
            }
        }
        private bool _isVisible=true;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
               
            }
        }
        /// <summary>
        /// Public field rather than a property, filled from the constructor's tag argument; it
        /// starts as an empty string only until the constructor body runs.
        /// </summary>
        public string TAG = String.Empty;
        public TreeNodeInfoVM(string name, string imageResource,string tag, string previewImageResource)
        {
            this._displayName = name;
            this._resourceImage = imageResource;
            this._previewResourceImage = previewImageResource;
            this.TAG = tag;
        }
    }


    public class SmartAssembliesTreeWindowVM : TreeWindowVM
    {
        public Document ProjectDocument { get; set; }

        /// <summary>
        /// Default settings instance that the constructor replaces with the one it is given.
        /// </summary>
        SmartAssembliesSettingsVM _sas = new SmartAssembliesSettingsVM();

        public SmartAssembliesSettingsVM SAS
        {
            get { return _sas; }
            set { _sas = value; }
        }

        /// <summary>
        /// The event aggregator is written onto the settings object even when it is null, before
        /// any handler is attached. Subscriptions come before InitTabs so that the tabs exist by
        /// the time the first refresh runs at the end of InitTabs.
        /// </summary>
        public SmartAssembliesTreeWindowVM(SmartAssembliesSettingsVM sas, IEventAggregator eventAggregator=null):base(sas)
        {
            sas._eventAggregator = eventAggregator;
            this._sas= sas;

            _sas.PropertyChanged += SettingsChangeed;
            // Guarded separately: if MainElementPriorities or its Priorities collection is null,
            // the exception is swallowed and construction goes on without that subscription. The
            // other subscriptions below have no such guard.
            try
            {               
                _sas.MainElementPriorities.Priorities.ItemPropertyChanged += SettingsChangeed;
            }
            catch { }
            // The settings object's own VisibilityMainElement handler is attached first. For a
            // plain event, handlers run in subscription order, so its handler runs before the tab
            // refresh.
            _sas.VisibilityMainElement.PropertyChanged += _sas.VisibilityMainElement.SettingsChangeed;
            _sas.VisibilityMainElement.PropertyChanged += SettingsChangeed;
            _sas.MainElementSplitOnEquality.PropertyChanged += SettingsChangeed;

            // Only the Priority items present at this moment get the handler; items added to the
            // list later do not trigger a refresh.
            _sas.DimesnionPrioritys.Priority.ForEach(x => x.PropertyChanged += SettingsChangeed);
            _sas.DimesnionPrioritys.NotePositioningSettings.PropertyChanged += SettingsChangeed;  

            InitTabs();

        }
        /// <summary>
        /// Adds nodes to TreeNodes in this order: geometry, smart dimensions, priority and notes,
        /// note positioning. The third constructor argument of each node is a key string, and each
        /// ImageResourceName is a WPF pack URI into this assembly's resources.
        /// </summary>
        void InitTabs()
        {
            var viewTabProvider = new CommonDimensioningInViewTabProvider();
            var mainElementRules = new DimensioningRulesTabProvider();
            var nonStandartCutsTabProvider = new NonStandartCutsTabProvider();
            var standartCutsTabProvider = new StandartCutsTabProvider();
            var opeaningsTabProvider = new OpeningsTabProvider();
            var mesloTabProvider = new MeSlitOnEqualityTabProvider();

            var smartDimTabProvider = new SmartDimensioningTabProvider();

            // The geometry node groups six tab providers. Each one has its own RefreshTabImages,
            // so all six respond to setting changes.
            TreeViewNodeProvider mainGeometryNode =
                   new TreeViewNodeProvider("Main Element Geometry", new Wpf.Extensions.ObservableCollections.ObservableCollectionEx<ITreeViewTabProvider>()
                   { viewTabProvider, mainElementRules, nonStandartCutsTabProvider, standartCutsTabProvider, opeaningsTabProvider ,
                    mesloTabProvider}, "MainElementGeometry") { ImageResourceName= "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\MainGeometry.png" };

            TreeViewNodeProvider smartDimensions =
             new TreeViewNodeProvider("Smart Dimensions", new Wpf.Extensions.ObservableCollections.ObservableCollectionEx<ITreeViewTabProvider>()
             { smartDimTabProvider }, "SmartDimensions")
            { ImageResourceName = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\SmartDimensions.png" };


            TreeNodes.Add(mainGeometryNode);
            TreeNodes.Add(smartDimensions);

            var dimensioningPriorityTabProvider = new DimensionPriorityTabProvider();

            TreeViewNodeProvider dimensioningPriorityAndNotes =
         new TreeViewNodeProvider("Dimensioning Priority & Notes", new Wpf.Extensions.ObservableCollections.ObservableCollectionEx<ITreeViewTabProvider>()
         { dimensioningPriorityTabProvider }, "DimPriority")
            { ImageResourceName = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\DimensioningPriority.png" };
            TreeNodes.Add(dimensioningPriorityAndNotes);

            var notePositioningTabProvider = new NotePositioningTabProvider();

            TreeViewNodeProvider notePositioningTabProviderNode =
         new TreeViewNodeProvider("Note Positioning", new Wpf.Extensions.ObservableCollections.ObservableCollectionEx<ITreeViewTabProvider>()
         { notePositioningTabProvider}, "DimPriority")
            { ImageResourceName = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\NotePositioning.png" };
            TreeNodes.Add(notePositioningTabProviderNode);


            // Seeds every tab's image from the starting settings; the handler ignores both
            // arguments, so nulls are fine here.
            SettingsChangeed(null, null);
        }



        /// <summary>
        /// Refreshes every tab on any change, whatever property changed, because e is never read.
        /// GetMethod looks up a public instance method by name; a tab without one yields null and
        /// is skipped by the ?. call. An ambiguous overload or a throwing refresh is caught per
        /// tab, so that tab keeps its previous image and the loop continues.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {

            try
            {
                // The foreach casts each node explicitly. A node of another type throws
                // InvalidCastException, which the outer catch swallows, and the remaining nodes
                // are then not refreshed.
                foreach (TreeViewNodeProvider node in TreeNodes)
                {
                    foreach (ITreeViewTabProvider tab in node.TabsProvider)
                    {
                        try
                        {
                            tab.GetType().GetMethod("RefreshTabImages")?.Invoke(tab, new object[] { this.SAS });
                        }
                        catch { }

                    }

                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Sets both images in the constructor; its refresh replaces only the outer (side) image.
    /// </summary>
    public class DimensionPriorityTabProvider : TreeViewTabProviderBase
    {
        public DimensionPriorityTabProvider()
        {
            TAG = "DimensioningPriority";
            DisplayName = "Dimensioning Priority and Notes";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\DimensionPrioritySide.png";
            TabInnerImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tabs\\DimensioningPriority.png";
        }

        /// <summary>
        /// Takes the first Priority item whose IsSelected is true and appends a two-letter code for
        /// its Item. For example, Openings gives "DimensionPrioritySideOO.png". With no selection,
        /// Unknown or an unlisted value, the name stays "DimensionPrioritySide.png", which matches
        /// the constructor's image. HostedElements and HostedSteelElements both map to "HE".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                var str = "DimensionPrioritySide";
                try
                {
                    var selected = settings.DimesnionPrioritys.Priority.Find(x => x.IsSelected == true);
                    if (selected != null)
                        switch (selected.Item)
                        {
                            case DimensionableItemType.Unknown:
                                break;
                            case DimensionableItemType.HostedElements:
                                str += "HE";
                                break;
                            case DimensionableItemType.Openings:
                                str += "OO";
                                break;
                            case DimensionableItemType.ClosedLoopHoles:
                                str += "HH";
                                break;
                            case DimensionableItemType.TotalDimenison:
                                str += "TD";
                                break;
                            case DimensionableItemType.CutOpeningByDepth:
                                str += "SC";
                                break;
                            case DimensionableItemType.CutOpeningNonStandart:
                                str += "NC";
                                break;
                            case DimensionableItemType.HostedMasses:
                                str += "WS";
                                break;
                            case DimensionableItemType.HostedSteelElements:
                                str += "HE";
                                break;
                            case DimensionableItemType.CutHole:
                                str += "PC";
                                break;
                            case DimensionableItemType.Rebar:
                                str += "RB";
                                break;
                            default:
                                break;
                        }
                }
                catch { }
                    // Runs even when reading the selection failed, because the inner catch
                    // swallows that error; the image then falls back to the base name.
                    this.TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\" + str + ".png";

            }
            catch { }
        }
    }

    /// <summary>
    /// The constructor sets only the outer image; the inner image first appears when
    /// RefreshTabImages runs.
    /// </summary>
    public class NotePositioningTabProvider : TreeViewTabProviderBase
    {
        public NotePositioningTabProvider()
        {
            TAG = "NotesPositioning";
            DisplayName = "Note Positioning";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\NotePositioningSide.png";
        }

        /// <summary>
        /// Appends letters in a fixed order, T, B, L, R, then C, so each combination maps to one
        /// file name. Edge letters count only when PutNoteUnderlines is true, while C depends only
        /// on JoinDimensionCorners. For example, underlines on with Top and Right, plus joined
        /// corners, gives "NotePositioningTRC.png". The result is stored as a relative path under
        /// Resources\Images\SM\Tabs.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                var str = "NotePositioning";
                if (settings.DimesnionPrioritys.NotePositioningSettings.PutNoteUnderlines == true)
                {
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineTop == true)
                    {
                        str += "T";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineBottom == true)
                    {
                        str += "B";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineLeft == true)
                    {
                        str += "L";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineRight == true)
                    {
                        str += "R";
                    }
                }
                if (settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners == true)
                {
                    str += "C";
                }
                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }

    public class OpeningsSettings
    {
        private string CurrentNode = "Main";
        private string CurrentTab = "InView";
    }
    public class CommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public CommonDimensioningInViewTabProvider()
        {
            TAG = "CommonDimensioningInView";
            DisplayName = "Common Dimensioning in View";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\CommonDimensioningSide.png";
        }
        /// <summary>
        /// Appends F, S and B, in that order, for each view that MainElementPriorities reports as
        /// enabled through Front(), Side() and Back(). For example, Front and Back enabled gives
        /// "CommonDimensioningFB.png", and none enabled gives "CommonDimensioning.png".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                var str = "CommonDimensioning";
                if (settings.MainElementPriorities.Front())
                {
                    str += "F";
                }
                if (settings.MainElementPriorities.Side())
                {
                    str += "S";
                }
                if (settings.MainElementPriorities.Back())
                {
                    str += "B";
                }
                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }
    public class DimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public DimensioningRulesTabProvider()
        {
            TAG = "DimensioningRules";
            DisplayName = "Dimensioning Rules";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\DimensioningRulesSide.png";
        }


        /// <summary>
        /// The two checks test one value, so at most one suffix is added: NOs gives
        /// "DimensioningRulesTL.png", NoRule gives "DimensioningRulesNS.png", and any other rule
        /// gives "DimensioningRules.png".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                var str = "DimensioningRules";
                if (settings.PositioningRule == DimensionPositioningRules.NOs)
                {
                    str += "TL";
                }
                if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                {
                    str += "NS";
                }
                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }

    public class NonStandartCutsTabProvider : TreeViewTabProviderBase
    {
        public NonStandartCutsTabProvider()
        {
            TAG = "NonStandartCuts";
            DisplayName = "NonStandardCuts";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\NonStandartCutsSide.png";
        }
        /// <summary>
        /// Rule suffix first, then J when non-standard cuts are joined. For example, NoRule with
        /// joining on gives "NonStandartCutsNSJ.png".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string str = "NonStandartCuts";
                if (settings.PositioningRule == DimensionPositioningRules.NOs)
                {
                    str += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                {
                    str += "NS";
                }
                if (settings.JoinNonStandartCuts == true)
                {
                    str += "J";
                }
                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }
    public class StandartCutsTabProvider : TreeViewTabProviderBase
    {
        public StandartCutsTabProvider()
        {
            TAG = "StandartCuts";
            DisplayName = "StandardCuts";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\StandartCutsSide.png";
        }
        /// <summary>
        /// JoinStandartAndNonStandartCuts takes precedence: when it is set, "JALL" is added and
        /// JoinStandartCuts is not consulted. For example, NOs with both flags set gives
        /// "StandartCutsTLJALL.png", not a name ending in "J".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string str = "StandartCuts";
                if (settings.PositioningRule == DimensionPositioningRules.NOs)
                {
                    str += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                {
                    str += "NS";
                }
                if (settings.JoinStandartAndNonStandartCuts)
                {
                    str += "JALL";
                }
                else if (settings.JoinStandartCuts)
                {
                    str += "J";
                }
                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }

    public class OpeningsTabProvider : TreeViewTabProviderBase
    {
        public OpeningsTabProvider()
        {
            TAG = "Openings";
            DisplayName = "Openings";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\OpeningsSide.png";
        }
        /// <summary>
        /// Always ends with DO or DC after the optional rule and J suffixes. The threshold test is
        /// strictly greater than 4, so a value of exactly 4 gives DC. For example, an unlisted
        /// rule, no joining and a value of 6 gives "OpeningsDO.png".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                    string str = "Openings";
                if (settings.PositioningRule == DimensionPositioningRules.NOs)
                {
                    str += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                {
                    str += "NS";
                }
                if (settings.JoinOpeningsInOneLine == true)
                {
                    str += "J";
                }
                if (settings.CutIsOpeningIfBiggerThen > 4)
                {
                    str += "DO";
                }
                else
                {
                    str += "DC";
                }
                
                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }
    public class MeSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public MeSlitOnEqualityTabProvider()
        {
            TAG = "MESlitOnEquality";
            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\JointDimensionsSide.png";
        }
        /// <summary>
        /// Adds J only when SplitDimensionsOnEquality compares equal to true; any other value
        /// leaves "JointDimensions.png".
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                    string str = "JointDimensions";
                if (settings.MainElementSplitOnEquality.SplitDimensionsOnEquality==true)
                {
                    str += "J";
                }

                str += ".png";
                this.TabInnerImage= "..\\Resources\\Images\\SM\\Tabs\\" + str;
            }
            catch { }
        }
    }

    /// <summary>
    /// The caption comes from the localization lookup rather than a literal. Both images are fixed
    /// in the constructor.
    /// </summary>
    public class SmartDimensioningTabProvider : TreeViewTabProviderBase
    {
        public SmartDimensioningTabProvider()
        {
            TAG = "SmartDimensioningTabTemplate";
            DisplayName = Localization.GetString("globalCaptionSmartDimensions");
            TabOutterImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\SmartDimensionsSide.png";
            TabInnerImage= "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tabs\\SmartDimensionsBottom.png";
        }
        /// <summary>
        /// The reflective refresh finds and calls this method, but it changes nothing, so the
        /// constructor's images stay in place.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
        }
    }
}

/*
 * Prepares and applies presentation data for the nodes of a framing-rule settings tree: captions,
 * tree icon pack URIs, preview image names and visibility flags. Each instance holds one
 * TreeNodeInfoVM per node. Static factories start from a default instance, or from another
 * factory's result, and overwrite entries for a host type (floor, roof) or a configuration (log,
 * siding, vertical siding, batten, nailer), so later layers win. The SetTo overload taking a tab
 * collection pushes the values onto the live tree tabs by TAG, and SetTabNames renames the rule
 * parameter providers inside those tabs. GetPreviewImage maps a tag and stud type to a preview
 * name, and several steps read GLOBAL_STATE and GLOBAL_SETTINGS at the moment they run.
 */
using System.Linq;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using ObvoTra.Revit.FramingExtensions4D.Classes.Mark;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Wpf.Extensions.ObservableCollections;
using Autodesk.Revit.DB.Structure;
using Config = ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;

namespace ObvoTra.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Holds one TreeNodeInfoVM per settings-tree node, plus the host type (Ft) and configuration
    /// type (Ct) they were prepared for. Instances are mutable: a factory builds one, and callers
    /// then either copy it into another instance with SetTo or push it onto live tree tabs.
    /// GetPreviewImage reads Ct and Ft at call time, so changing them afterwards changes the
    /// preview names it returns without touching any node.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Starts as FloorFrame, so an instance made with the parameterless constructor reports
        /// FloorFrame even though its nodes still carry the default images. The (ft, mt)
        /// constructor and the floor and roof factories set it. The log, nailer, siding, vertical
        /// siding and batten factories keep the WallFrame stored by the wall constructor they start
        /// from; their ft argument only chooses images and is not stored here.
        /// </summary>
        private FrameHostType _ft = FrameHostType.FloorFrame;
        public FrameHostType Ft { get => _ft; set => _ft = value; }
        /// <summary>
        /// Holds the enum's default value until a factory assigns it. The floor and roof factories
        /// set Wood, the others set WoodLog, Siding, VerticalSiding or Batting, and the nailer
        /// factory stores the caller's value. GetPreviewImage and SetTabNames both key their naming
        /// on this value.
        /// </summary>
        private Config.ConfigurationType ct;
        public Config.ConfigurationType Ct { get => ct; set => ct = value; }



        /// <summary>
        /// Field initializers like this one run before any constructor body, once per instance.
        /// Each TreeNodesInfoVM therefore gets its own freshly constructed nodes and reads the
        /// localized caption from FramingLocalizationUtils at construction time. The pack URI
        /// addresses an image resource in the add-in assembly, and the factories later replace it
        /// with a host- or configuration-specific folder.
        /// </summary>
        private           TreeNodeInfoVM _commonSettings   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionCommonSettings"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");
        public TreeNodeInfoVM CommonSettings
        {
            get => _commonSettings;
            set => _commonSettings = value;
        }

        /// <summary>
        /// The literal caption given here never reaches the tree. The parameterless constructor,
        /// which every construction path runs, replaces it with the host text from GLOBAL_STATE.
        /// </summary>
        private           TreeNodeInfoVM _wallFraming   = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "WallFraming", "OpeningFrame");
        public TreeNodeInfoVM WallFraming
        {
            get => _wallFraming;
            set => _wallFraming = value;
        }

        private           TreeNodeInfoVM _windowFraming   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionWindowFraming"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "OpeningFrame");
        public TreeNodeInfoVM WindowFraming
        {
            get => _windowFraming;
            set => _windowFraming = value;
        }

        private           TreeNodeInfoVM _doorFraming   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionDoorFraming"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");
        public TreeNodeInfoVM DoorFraming
        {
            get => _doorFraming;
            set => _doorFraming = value;
        }

        private           TreeNodeInfoVM _openingFraming   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionOpeningFraming"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");
        public TreeNodeInfoVM OpeningFraming
        {
            get => _openingFraming;
            set => _openingFraming = value;
        }

        /// <summary>
        /// As with WallFraming, this literal caption and the T connection one below are replaced by
        /// localized strings in the parameterless constructor. The free-end and V connection nodes
        /// are re-captioned there too, the free-end one with a different resource key than the one
        /// used here.
        /// </summary>
        private           TreeNodeInfoVM _lConnection   = new TreeNodeInfoVM("L Connection", "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");
        public TreeNodeInfoVM LConnection
        {
            get => _lConnection;
            set => _lConnection = value;
        }

        private           TreeNodeInfoVM _tConnection   = new TreeNodeInfoVM("T Connection", "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");
        public TreeNodeInfoVM TConnection
        {
            get => _tConnection;
            set => _tConnection = value;
        }

        private           TreeNodeInfoVM _fConnection   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", "FConnection", "OpeningFrame");
        public TreeNodeInfoVM FConnection
        {
            get => _fConnection;
            set => _fConnection = value;
        }

        private           TreeNodeInfoVM _vConnection   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVConnectionTree"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");
        public TreeNodeInfoVM VConnection
        {
            get => _vConnection;
            set => _vConnection = value;
        }

        private           TreeNodeInfoVM _ridge   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionRidgeStud"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");
        public TreeNodeInfoVM Ridge
        {
            get => _ridge;
            set => _ridge = value;
        }

        /// <summary>
        /// The three nogging nodes are built side by side with the same third argument. The (ft,
        /// mt) constructor later alters the first two for steel and for non-wall hosts. The
        /// tab-pushing SetTo also routes the Bridging and Bridging2 tabs to these first two nodes.
        /// </summary>
        private           TreeNodeInfoVM _nogging         = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging1"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");
        private           TreeNodeInfoVM _nogging2        = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging2"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");
        private           TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");
        public TreeNodeInfoVM Nogging
        {
            get => _nogging;
            set => _nogging = value;
        }

        public TreeNodeInfoVM Nogging2
        {
            get => _nogging2;
            set => _nogging2 = value;
        }

        public TreeNodeInfoVM VerticalNogging
        {
            get => _verticalNogging;
            set => _verticalNogging = value;
        }



        /// <summary>
        /// The six nodes from here to VerAdditionalElements all pass Nogging as their third
        /// argument. The tab-pushing SetTo matches each of them by its own fixed tab tag. The log,
        /// nailer and siding factories hide several of them.
        /// </summary>
        private TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabHorizontalServiceHoles"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");
        public TreeNodeInfoVM CutOpenings
        {
            get => _cutOpenings;
            set => _cutOpenings = value;
        }

        private TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");
        public TreeNodeInfoVM HorAdditionalElements
        {
            get => _horAdditionalElements;
            set => _horAdditionalElements = value;
        }

        private TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabVerticalServiceHoles"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");
        public TreeNodeInfoVM VertHolesElements
        {
            get => _vertHolesElements;
            set => _vertHolesElements = value;
        }

        private TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnStud"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnStud
        {
            get => _detailsOnStud;
            set => _detailsOnStud = value;
        }

        private TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnHorizontal"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnHorElements
        {
            get => _detailsOnHorElements;
            set => _detailsOnHorElements = value;
        }

        private TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionAdditionalStud"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");
        public TreeNodeInfoVM VerAdditionalElements
        {
            get => _verAdditionalElements;
            set => _verAdditionalElements = value;
        }

        /// <summary>
        /// Visible by default. The log and nailer factories hide it, and in siding-derived
        /// configurations its visibility follows IsConcreteVisible.
        /// </summary>
        private           TreeNodeInfoVM _brace   = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionBracing"), "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");

        public TreeNodeInfoVM Brace
        {
            get => _brace;
            set => _brace = value;
        }


        /// <summary>
        /// Builds tree info for a host type and structural material. The chained parameterless
        /// constructor runs first. For any host other than WallFrame, a complete floor or roof
        /// instance is then built and its Ct, Ft and every node are copied onto this one. The later
        /// steel and nogging edits go through the fields, and the property setters write those same
        /// fields, so the edits land on the copied nodes rather than on the ones from the field
        /// initializers.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood) : this()
        {
            // Set before the copy. For non-wall hosts SetTo overwrites it with FloorFrame or
            // RoofFrame from the factory, so any other non-wall value ends up stored as
            // FloorFrame.
            Ft = ft;

            if (ft != FrameHostType.WallFrame)
            {
                // RoofFrame takes the roof set, and every other non-wall value falls through to
                // the floor set.
                switch (ft)
                {
                    case FrameHostType.RoofFrame:
                        // Builds a whole roof instance and copies its type values and nodes onto
                        // this one through SetTo.
                        GetRoofInfo().SetTo(this);
                        break;

                    default:
                        GetFloorInfo().SetTo(this);
                        break;
                }
            }
            // Steel swaps the first nogging node to the bridging icon and gives it the Bridging
            // preview, and the second node gets the same icon. This runs after the floor or roof
            // copy, so for non-wall hosts it replaces the Floor- or Roof-prefixed preview the
            // factory gave Nogging. For those hosts the icons are replaced again below; wall hosts
            // keep the bridging icons.
            if (mt == StructuralMaterialType.Steel)
            {
                _nogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging.TAG           = "Nogging";
                _nogging.PreviewResourceImage=   "Bridging";
                _nogging2.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging2.TAG           = "Nogging";
            }
            // Runs for every material and host, so Nogging2's preview is Bridging when this
            // constructor returns, replacing any Floor- or Roof-prefixed name copied from a
            // factory. GetLogInfo later overwrites it again.
            _nogging2.PreviewResourceImage=   "Bridging";

            // The folder is the enum member's name. FloorFrame gives
            // ...\\Tree\\FloorFrame\\Noging.png, and RoofFrame gives
            // ...\\Tree\\RoofFrame\\ContinuousNoging.png for the second node; these are the same
            // folders the floor and roof factories use. Because this step comes last, it also
            // replaces the steel bridging icons for non-wall hosts.
            if (ft != FrameHostType.WallFrame)
            {
                string ftString = ft.ToString();
                _nogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + ftString + "\\Noging.png";
                _nogging2.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + ftString + "\\ContinuousNoging.png";
            }

        }

        /// <summary>
        /// Every construction path runs this, including the factories, which start from new
        /// TreeNodesInfoVM() or from the (ft, mt) constructor that chains here. It reads
        /// GLOBAL_STATE at call time, so the wall framing caption reflects the host the global
        /// state reports when the instance is created, not this instance's Ft.
        /// </summary>
        public TreeNodesInfoVM()
        {
            // The caption is the global host string, a space, and the localized
            // globalCaptionFraming text. When the global state reports a roof, it is replaced
            // outright by a dedicated roof caption.
            _wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + FramingLocalizationUtils.GetString("globalCaptionFraming");
            if (GLOBAL_STATE.IsRoof())
            {
                _wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof");
            }
            // Replaces the literal or differently keyed captions from the field initializers, for
            // every instance.
            LConnection.DisplayName  = FramingLocalizationUtils.GetString("globalCaptionLConnection");
            TConnection.DisplayName  = FramingLocalizationUtils.GetString("globalCaptionTConnection");
            VConnection.DisplayName  = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree");
            FConnection.DisplayName  = FramingLocalizationUtils.GetString("globalCaptionFConnection");
            
        }

        /// <summary>
        /// Returns a fresh instance configured for floor framing with the Wood configuration.
        /// Starting from the default instance, it points each node's icon at the FloorFrame image
        /// folder, gives several nodes floor captions, sets visibility, and then prefixes most
        /// preview names with Floor. The (ft, mt) constructor copies this result for FloorFrame and
        /// for any unrecognised non-wall host.
        /// </summary>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            TreeNodesInfoVM resultInfoVm = new TreeNodesInfoVM();
            resultInfoVm.Ft =   FrameHostType.FloorFrame;
            resultInfoVm.Ct =   Config.ConfigurationType.Wood;
            resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
            resultInfoVm.WallFraming.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";      
            resultInfoVm.WindowFraming.ResourceImage  =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
            resultInfoVm.DoorFraming.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
            resultInfoVm.OpeningFraming.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";
            resultInfoVm.LConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
            resultInfoVm.TConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
            resultInfoVm.FConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
            resultInfoVm.VConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";
            resultInfoVm.Ridge.ResourceImage          =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
            resultInfoVm.Nogging.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
            resultInfoVm.Nogging2.ResourceImage       =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            resultInfoVm.VerticalNogging.ResourceImage       =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";

            resultInfoVm.Brace.ResourceImage          =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";


            resultInfoVm.HorAdditionalElements.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            resultInfoVm.VerAdditionalElements.ResourceImage   = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";

            resultInfoVm.CutOpenings.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            resultInfoVm.DetailsOnHorElements.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";

            resultInfoVm.DetailsOnStud.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            resultInfoVm.VertHolesElements.ResourceImage           = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";

            // Common settings get a fixed preview name instead of the Floor prefix applied to the
            // other nodes below.
            resultInfoVm.CommonSettings.PreviewResourceImage = "FloorWallFrame";

            // These five nodes switch to the floor variants of their caption keys.
            // VerAdditionalElements is given the same key it already had from its initializer.
            resultInfoVm.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
            resultInfoVm.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            resultInfoVm.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
            resultInfoVm.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            resultInfoVm.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");


            // Window framing and ridge stay visible, while door framing and the L, T and V
            // connection nodes are hidden. The free-end connection keeps whatever visibility its
            // node started with.
            resultInfoVm.WindowFraming.IsVisible = true;
            resultInfoVm.DoorFraming.IsVisible = false;
            resultInfoVm.Ridge.IsVisible = true;

            resultInfoVm.LConnection.IsVisible = false;
            resultInfoVm.TConnection.IsVisible = false;
            resultInfoVm.VConnection.IsVisible = false;

            resultInfoVm.Ridge.DisplayName     =  FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");
            // Prepending rather than assigning keeps each node's own preview suffix: a node whose
            // preview name was Nogging becomes FloorNogging. This gives a single prefix only
            // because the method always works on a newly built instance.
            string prefix = "Floor";
            resultInfoVm.WallFraming.PreviewResourceImage     =   prefix+resultInfoVm.WallFraming.PreviewResourceImage;
            resultInfoVm.WindowFraming.PreviewResourceImage   =   prefix+resultInfoVm.WindowFraming.PreviewResourceImage;
            resultInfoVm.DoorFraming.PreviewResourceImage     =   prefix+resultInfoVm.DoorFraming.PreviewResourceImage;
            resultInfoVm.OpeningFraming.PreviewResourceImage  =   prefix+resultInfoVm.OpeningFraming.PreviewResourceImage;
            resultInfoVm.LConnection.PreviewResourceImage     =   prefix+resultInfoVm.LConnection.PreviewResourceImage;
            resultInfoVm.TConnection.PreviewResourceImage     =   prefix+resultInfoVm.TConnection.PreviewResourceImage;
            resultInfoVm.FConnection.PreviewResourceImage     =   prefix+resultInfoVm.FConnection.PreviewResourceImage;
            resultInfoVm.VConnection.PreviewResourceImage     =   prefix+resultInfoVm.VConnection.PreviewResourceImage;
            resultInfoVm.Ridge.PreviewResourceImage           =   prefix+resultInfoVm.Ridge.PreviewResourceImage;
            resultInfoVm.Nogging.PreviewResourceImage         =   prefix+resultInfoVm.Nogging.PreviewResourceImage;
            resultInfoVm.Nogging2.PreviewResourceImage        =   prefix+resultInfoVm.Nogging2.PreviewResourceImage;
            resultInfoVm.VerticalNogging.PreviewResourceImage        =   prefix+resultInfoVm.VerticalNogging.PreviewResourceImage;
            resultInfoVm.Brace.PreviewResourceImage        =   resultInfoVm.Brace.PreviewResourceImage;
            

            return resultInfoVm;
        }

        /// <summary>
        /// Mirrors GetFloorInfo step for step. It uses the RoofFrame image folder, RoofFrame as Ft,
        /// RoofWallFrame as the common preview and Roof as the preview prefix. Captions and
        /// visibility are set exactly as for floors, with the same caption keys. The (ft, mt)
        /// constructor copies this result for RoofFrame hosts.
        /// </summary>
        public static TreeNodesInfoVM GetRoofInfo()
        {
            TreeNodesInfoVM resultInfoVm = new TreeNodesInfoVM();
            resultInfoVm.Ft =   FrameHostType.RoofFrame;
            resultInfoVm.Ct =   Config.ConfigurationType.Wood;
            resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Common_Settings.png";
            resultInfoVm.WallFraming.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Wall_Framing.png";      
            resultInfoVm.WindowFraming.ResourceImage  =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Window_Framing.png";
            resultInfoVm.DoorFraming.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Door_Framing.png";
            resultInfoVm.OpeningFraming.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Opening_Framing.png";
            resultInfoVm.LConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\L_Connections.png";
            resultInfoVm.TConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\T_Connections.png";
            resultInfoVm.FConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Free_End_Connection.png";
            resultInfoVm.VConnection.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\V_Connections.png";
            resultInfoVm.Ridge.ResourceImage          =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Ridge.png";
            resultInfoVm.Nogging.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Noging.png";
            resultInfoVm.Nogging2.ResourceImage       =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            resultInfoVm.VerticalNogging.ResourceImage       =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";

            resultInfoVm.Brace.ResourceImage          =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Bracing.png";


            resultInfoVm.HorAdditionalElements.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddHor.png";
            resultInfoVm.VerAdditionalElements.ResourceImage   = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddVer.png";

            resultInfoVm.CutOpenings.ResourceImage    =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\CutOpenings.png";
            resultInfoVm.DetailsOnHorElements.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";

            resultInfoVm.DetailsOnStud.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            resultInfoVm.VertHolesElements.ResourceImage           = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\VerticalHoles.png";

            resultInfoVm.CommonSettings.PreviewResourceImage = "RoofWallFrame";

            resultInfoVm.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
            resultInfoVm.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            resultInfoVm.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
            resultInfoVm.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            resultInfoVm.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");


            resultInfoVm.WindowFraming.IsVisible = true;
            resultInfoVm.DoorFraming.IsVisible = false;
            resultInfoVm.Ridge.IsVisible = true;

            resultInfoVm.LConnection.IsVisible = false;
            resultInfoVm.TConnection.IsVisible = false;
            resultInfoVm.VConnection.IsVisible = false;

            resultInfoVm.Ridge.DisplayName     =  FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");
            string prefix = "Roof";
            resultInfoVm.WallFraming.PreviewResourceImage     =   prefix+resultInfoVm.WallFraming.PreviewResourceImage;
            resultInfoVm.WindowFraming.PreviewResourceImage   =   prefix+resultInfoVm.WindowFraming.PreviewResourceImage;
            resultInfoVm.DoorFraming.PreviewResourceImage     =   prefix+resultInfoVm.DoorFraming.PreviewResourceImage;
            resultInfoVm.OpeningFraming.PreviewResourceImage  =   prefix+resultInfoVm.OpeningFraming.PreviewResourceImage;
            resultInfoVm.LConnection.PreviewResourceImage     =   prefix+resultInfoVm.LConnection.PreviewResourceImage;
            resultInfoVm.TConnection.PreviewResourceImage     =   prefix+resultInfoVm.TConnection.PreviewResourceImage;
            resultInfoVm.FConnection.PreviewResourceImage     =   prefix+resultInfoVm.FConnection.PreviewResourceImage;
            resultInfoVm.VConnection.PreviewResourceImage     =   prefix+resultInfoVm.VConnection.PreviewResourceImage;
            resultInfoVm.Ridge.PreviewResourceImage           =   prefix+resultInfoVm.Ridge.PreviewResourceImage;
            resultInfoVm.Nogging.PreviewResourceImage         =   prefix+resultInfoVm.Nogging.PreviewResourceImage;
            resultInfoVm.Nogging2.PreviewResourceImage        =   prefix+resultInfoVm.Nogging2.PreviewResourceImage;
            resultInfoVm.VerticalNogging.PreviewResourceImage        =   prefix+resultInfoVm.VerticalNogging.PreviewResourceImage;
            resultInfoVm.Brace.PreviewResourceImage        =   resultInfoVm.Brace.PreviewResourceImage;
            

            return resultInfoVm;
        }



        /// <summary>
        /// Builds the wood-log configuration on top of a wall-host instance, so no floor or roof
        /// copy happens and Ft stays WallFrame. Icons move to the Log folder and most preview names
        /// become LogOpeningFrame. Visibility switches to the connection and additional-element
        /// nodes, while bracing, ridge, cut openings, holes and detail nodes are hidden.
        /// GetSidingInfo, and through it the vertical siding and batten factories, start from this
        /// result, so changes here reach all of them unless overwritten later.
        /// </summary>
        public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
        {
            // The wall constructor has already set Nogging2's preview to Bridging; it is
            // overwritten with LogOpeningFrame further down.
            TreeNodesInfoVM resultInfoVm = new TreeNodesInfoVM(FrameHostType.WallFrame, StructuralMaterialType.Wood);
            resultInfoVm.Ct =   Config.ConfigurationType.WoodLog;
            resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
            resultInfoVm.CommonSettings.PreviewResourceImage = "LogWallFrame";
            resultInfoVm.WallFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";
            resultInfoVm.WindowFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
            resultInfoVm.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
            resultInfoVm.DoorFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
            resultInfoVm.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
            resultInfoVm.OpeningFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
            resultInfoVm.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
            resultInfoVm.LConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
            resultInfoVm.TConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
            resultInfoVm.FConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
            resultInfoVm.VConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";
            resultInfoVm.Ridge.ResourceImage      =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";
            resultInfoVm.Nogging.PreviewResourceImage        = "LogOpeningFrame";
            resultInfoVm.Nogging.ResourceImage        =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            resultInfoVm.Nogging2.PreviewResourceImage        = "LogOpeningFrame";
            resultInfoVm.Nogging2.ResourceImage       =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            resultInfoVm.VerticalNogging.PreviewResourceImage       =   "LogOpeningFrame";
            resultInfoVm.VerticalNogging.ResourceImage       =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

            // A literal caption, not a localized one. GetSidingInfo replaces it with a localized
            // siding caption.
            resultInfoVm.Nogging.DisplayName =   "Wood Log";
            resultInfoVm.Brace.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";
            resultInfoVm.Brace.IsVisible = false;
            resultInfoVm.Ridge.IsVisible = false;
            resultInfoVm.LConnection.IsVisible = true;
            resultInfoVm.TConnection.IsVisible = true;
            resultInfoVm.VConnection.IsVisible = true;
            resultInfoVm.FConnection.IsVisible = true;
            resultInfoVm.CutOpenings.IsVisible = false;
            resultInfoVm.HorAdditionalElements.IsVisible = true;
            resultInfoVm.DetailsOnStud.IsVisible = false;
            resultInfoVm.VerAdditionalElements.IsVisible = true;
            resultInfoVm.VertHolesElements.IsVisible = false;
            resultInfoVm.DetailsOnHorElements.IsVisible = false;

            // Assigned after the LogOpeningFrame value given to DoorFraming above, so door framing
            // ends with this preview. It is exactly what GetPreviewImage builds for a bottom stud
            // tagged Bottom_Plate_Cut under the Log prefix: Log + WallFraming_Bottom_Plate_Cut.
            resultInfoVm.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";

            resultInfoVm.LConnection.PreviewResourceImage = "LogOpeningFrame";
            resultInfoVm.TConnection.PreviewResourceImage = "LogOpeningFrame";
            resultInfoVm.FConnection.PreviewResourceImage = "LogOpeningFrame";
            resultInfoVm.VConnection.PreviewResourceImage = "LogOpeningFrame";

            // The second nogging node's final icon is the shared Tree\\Noging.png rather than the
            // Log-folder image assigned above.
            resultInfoVm.Nogging2.ResourceImage="pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

            return resultInfoVm;
        }
       


        /// <summary>
        /// Builds a nailer configuration from the wall-host instance and icons from the Nail
        /// folder. Preview names other than the common settings one stay as the wall constructor
        /// left them, which makes Nogging2's preview Bridging. Bracing, cut openings, service holes
        /// and detail nodes are hidden, while the second nogging node and both additional-element
        /// nodes are shown.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, Config.ConfigurationType cf)
        {
            TreeNodesInfoVM resultInfoVm = new TreeNodesInfoVM(FrameHostType.WallFrame, StructuralMaterialType.Wood);
            // Stored exactly as given, so GetPreviewImage's prefix for a nailer instance depends
            // on the caller's value. Batting gives Batten, and a value not listed there gives an
            // empty prefix.
            resultInfoVm.Ct =   cf;
            resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
            resultInfoVm.CommonSettings.PreviewResourceImage = "NailerWallFrame";

            resultInfoVm.WallFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";
            resultInfoVm.WindowFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";
            resultInfoVm.DoorFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";
            resultInfoVm.OpeningFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";
            resultInfoVm.LConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
            resultInfoVm.TConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
            resultInfoVm.FConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
            resultInfoVm.VConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
            resultInfoVm.Ridge.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
            resultInfoVm.Nogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            resultInfoVm.Nogging2.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            resultInfoVm.VerticalNogging.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";

            resultInfoVm.Brace.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";


            resultInfoVm.Brace.IsVisible = false;
            // Horizontal nogging is hidden only when the concrete tool is active and OPEN_ALL_TREE
            // is off; see IsConcreteVisible.
            resultInfoVm.Nogging.IsVisible = IsHorizontalNoggingVisible(resultInfoVm.Ct);
            resultInfoVm.Nogging2.IsVisible = true;
            resultInfoVm.TConnection.IsVisible = false;
            resultInfoVm.DetailsOnStud.IsVisible = false;
            resultInfoVm.CutOpenings.IsVisible = false;

            resultInfoVm.HorAdditionalElements.IsVisible = true;
            resultInfoVm.VerAdditionalElements.IsVisible = true;
            resultInfoVm.VertHolesElements.IsVisible = false;
            resultInfoVm.DetailsOnHorElements.IsVisible = false;

            resultInfoVm.TConnection.IsVisible = true;

            return resultInfoVm;
        }
        /// <summary>
        /// Layers vertical-siding settings on top of GetSidingInfo, which itself builds on
        /// GetLogInfo, so anything not set here keeps the siding or log value for the same ft. Ct
        /// becomes VerticalSiding, which makes GetPreviewImage use the VerticalSiding prefix. These
        /// assignments run regardless of ft, so for floor and roof hosts they replace the flooring
        /// icons and previews that GetSidingInfo chose for the same nodes.
        /// </summary>
        public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
        {
            TreeNodesInfoVM resultInfoVm = GetSidingInfo(ft);
            resultInfoVm.Ct =   Config.ConfigurationType.VerticalSiding;

            resultInfoVm.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";
            resultInfoVm.OpeningFraming.PreviewResourceImage= "VerticalSidingOpeningFrame";
            resultInfoVm.FConnection.PreviewResourceImage= "VerticalSidingOpeningFrame";
            resultInfoVm.LConnection.PreviewResourceImage= "VerticalSidingOpeningFrame";
            resultInfoVm.TConnection.PreviewResourceImage= "VerticalSidingOpeningFrame";
            // Matches what GetPreviewImage returns for a bottom stud tagged Bottom_Plate_Cut under
            // this configuration: VerticalSiding + WallFraming_Bottom_Plate_Cut.
            resultInfoVm.DoorFraming.PreviewResourceImage= "VerticalSidingWallFraming_Bottom_Plate_Cut";
            resultInfoVm.Nogging2.ResourceImage="pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            resultInfoVm.Nogging.PreviewResourceImage= "LogOpeningFrame";
            resultInfoVm.Nogging2.PreviewResourceImage= "LogOpeningFrame";
            resultInfoVm.VerticalNogging.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
            resultInfoVm.VerticalNogging.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            resultInfoVm.CommonSettings.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";

            return resultInfoVm;
        }

        /// <summary>
        /// Builds the siding configuration from GetLogInfo, setting Ct to Siding and captioning the
        /// horizontal and vertical nogging nodes as siding. GetPreviewImage gives Siding the same
        /// Log prefix as WoodLog. Floor and roof hosts switch to the Floor_Flooring or
        /// Roof_Flooring icon folders, flooring captions and a flooring visibility set. Wall hosts
        /// get siding previews and show the L, T and free-end connections. Visibility for cut
        /// openings, ridge, bracing, additional elements and detail nodes is then set the same way
        /// for every host.
        /// </summary>
        public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
        {
            var resultInfoVm = GetLogInfo(ft);
            resultInfoVm.Ct =  Config.ConfigurationType.Siding;
            resultInfoVm.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            resultInfoVm.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding","Horizontal Siding");
            resultInfoVm.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding");

            // Any host other than WallFrame takes this branch. RoofFrame uses the Roof prefix and
            // every other value uses Floor, so a floor host reads icons such as
            // ...\\Tree\\Floor_Flooring\\Wall_Framing.png.
            if (ft != FrameHostType.WallFrame)
            {
                string prefix = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    prefix = "Roof";
                }
                resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Common_Settings.png";
                resultInfoVm.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                resultInfoVm.WallFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Wall_Framing.png";
                resultInfoVm.WindowFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Window_Framing.png";
                resultInfoVm.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.DoorFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Door_Framing.png";
                resultInfoVm.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.OpeningFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Opening_Framing.png";
                resultInfoVm.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.LConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\L_Connections.png";
                resultInfoVm.TConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\T_Connections.png";
                resultInfoVm.FConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Free_End_Connection.png";
                resultInfoVm.VConnection.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\V_Connections.png";
                resultInfoVm.Ridge.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Ridge.png";
                resultInfoVm.Nogging.PreviewResourceImage = "LogOpeningFrame";
                // Both horizontal nogging nodes reuse the flooring Common_Settings icon; only the
                // vertical nogging node gets a flooring-specific image, FLFlooring.png.
                resultInfoVm.Nogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Common_Settings.png";
                resultInfoVm.Nogging2.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.Nogging2.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Common_Settings.png";
                resultInfoVm.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.VerticalNogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\FLFlooring.png";

                // A literal caption, unlike the localized ones assigned to the other two nogging
                // nodes just below.
                resultInfoVm.Nogging2.DisplayName = "Flooring";

                resultInfoVm.Brace.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Flooring\\Bracing.png";
                resultInfoVm.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                resultInfoVm.WallFraming.IsVisible = true;
                resultInfoVm.WindowFraming.IsVisible = true;
                resultInfoVm.DoorFraming.IsVisible = false;
                resultInfoVm.LConnection.IsVisible = false;
                resultInfoVm.FConnection.IsVisible = true;
                // Ridge visibility is assigned again after the branch with the same expression, so
                // that later line decides.
                resultInfoVm.Ridge.IsVisible = IsRidgeVisible(resultInfoVm.Ct);
                resultInfoVm.VConnection.IsVisible = false;
                resultInfoVm.TConnection.IsVisible = false;
                resultInfoVm.Nogging2.IsVisible = true;
                resultInfoVm.Brace.IsVisible = false;
                resultInfoVm.VerticalNogging.IsVisible = true;
                resultInfoVm.Nogging.IsVisible = IsHorizontalNoggingVisible(resultInfoVm.Ct);

                // For non-wall hosts, these replace the siding captions set at the start of the
                // method with the longitudinal and transverse flooring caption keys.
                resultInfoVm.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring");
                resultInfoVm.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring");

                // These three nodes use the plain FloorFrame or RoofFrame folder rather than the
                // _Flooring one. These are the same icons GetFloorInfo and GetRoofInfo assign.
                resultInfoVm.VerAdditionalElements.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"Frame\\AddVer.png";
                resultInfoVm.HorAdditionalElements.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"Frame\\AddHor.png";
                resultInfoVm.CutOpenings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"Frame\\CutOpenings.png";
            }
            else
            {
                // Wall hosts keep the log icons for most nodes and change only the nogging and
                // connection previews. The vertical nogging icon that remains is
                // VerticalSiding\\VerticalNoging.png, assigned a few lines below this one.
                resultInfoVm.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                resultInfoVm.VerticalNogging.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
                resultInfoVm.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                resultInfoVm.Nogging2.ResourceImage="pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                resultInfoVm.VerticalNogging.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
                resultInfoVm.DoorFraming.PreviewResourceImage= "LogWallFraming_Bottom_Plate_Cut";
                
                resultInfoVm.LConnection.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.TConnection.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.FConnection.PreviewResourceImage = "LogOpeningFrame";
                resultInfoVm.VConnection.PreviewResourceImage = "LogOpeningFrame";

                resultInfoVm.LConnection.IsVisible = true;
                resultInfoVm.FConnection.IsVisible = true;
                resultInfoVm.Ridge.IsVisible = IsRidgeVisible(resultInfoVm.Ct);
                resultInfoVm.TConnection.IsVisible = true;
            }

            // Applies to both branches and runs last, so these values win over anything set for
            // the same nodes above. DetailsOnStud, VertHolesElements and DetailsOnHorElements end
            // hidden for every siding host.
            resultInfoVm.CutOpenings.IsVisible = true;
            resultInfoVm.Ridge.IsVisible = IsRidgeVisible(resultInfoVm.Ct);
            resultInfoVm.HorAdditionalElements.IsVisible = true;
            resultInfoVm.VerAdditionalElements.IsVisible = true;
            resultInfoVm.Brace.IsVisible = IsBraceVisible(resultInfoVm.Ct);
            resultInfoVm.DetailsOnStud.IsVisible = false;
            resultInfoVm.VertHolesElements.IsVisible = false;
            resultInfoVm.DetailsOnHorElements.IsVisible = false;

            return resultInfoVm;
        }

        /// <summary>
        /// The result comes from IsConcreteVisible alone, as it does for the brace and horizontal
        /// nogging checks below.
        /// </summary>
        private static bool IsRidgeVisible(Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }
        private static bool IsBraceVisible(Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }
        private static bool IsHorizontalNoggingVisible(Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }
        /// <summary>
        /// True unless the concrete tool is active, and OPEN_ALL_TREE forces it back to true. Both
        /// values are read at call time, so the IsVisible flags a factory sets reflect the global
        /// state when that factory ran. For example, with the concrete tool active and
        /// OPEN_ALL_TREE false, the result is false and the nodes using these helpers are hidden.
        /// </summary>
        public static bool IsConcreteVisible()
        {
            return !GLOBAL_STATE.IsConcreteTool()||GLOBAL_SETTINGS.OPEN_ALL_TREE;
        }



        /// <summary>
        /// Builds the batten configuration from GetSidingInfo and sets Ct to Batting, for which
        /// GetPreviewImage uses the Batten prefix. Most previews become BattenOpeningFrame.
        /// Non-wall hosts move to the Floor_Batten or Roof_Batten icon folders, a Batten caption
        /// and a reduced visible set. Walls get horizontal nailer captions and icons. The vertical
        /// nogging caption is set last for both.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
        {
            TreeNodesInfoVM resultInfoVm = GetSidingInfo(ft);
            resultInfoVm.Ct =   Config.ConfigurationType.Batting;
            resultInfoVm.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            // A literal caption that both branches below replace again: Batten for floor and roof,
            // and a localized horizontal nailer caption for walls.
            resultInfoVm.Nogging.DisplayName                 = "Horizontal Siding";
            resultInfoVm.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.Nogging.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.LConnection.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.TConnection.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.FConnection.PreviewResourceImage = "BattenOpeningFrame";
            resultInfoVm.VConnection.PreviewResourceImage = "BattenOpeningFrame";

            if (ft != FrameHostType.WallFrame)
            {
                string prefix = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    prefix = "Roof";
                }
                resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Common_Settings.png";
                resultInfoVm.WallFraming.ResourceImage    = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Wall_Framing.png";
                resultInfoVm.WindowFraming.ResourceImage  = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Window_Framing.png";
                resultInfoVm.DoorFraming.ResourceImage    = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Door_Framing.png";
                resultInfoVm.OpeningFraming.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Opening_Framing.png";
                resultInfoVm.LConnection.ResourceImage    = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\L_Connections.png";
                resultInfoVm.TConnection.ResourceImage    = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\T_Connections.png";
                resultInfoVm.FConnection.ResourceImage    = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Free_End_Connection.png";
                resultInfoVm.VConnection.ResourceImage    = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\V_Connections.png";
                resultInfoVm.Ridge.ResourceImage          = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Ridge.png";
                resultInfoVm.Nogging.ResourceImage        = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Noging.png";
                resultInfoVm.Nogging2.ResourceImage       = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Noging.png";
                // Vertical nogging takes the continuous nogging icon from the plain FloorFrame or
                // RoofFrame folder, the one GetFloorInfo and GetRoofInfo use. The other nodes here
                // use the _Batten folder.
                resultInfoVm.VerticalNogging.ResourceImage       = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"Frame\\ContinuousNoging.png";
                resultInfoVm.Brace.ResourceImage          = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\"+prefix+"_Batten\\Bracing.png";

                resultInfoVm.CommonSettings.PreviewResourceImage = "BattenWallFrame";
                resultInfoVm.Nogging.DisplayName =   "Batten";
                // A free-end style preview for the L, T and free-end nodes replaces the
                // BattenOpeningFrame given above; the V connection keeps BattenOpeningFrame.
                resultInfoVm.LConnection.PreviewResourceImage = "BattenFreeEnd";
                resultInfoVm.TConnection.PreviewResourceImage = "BattenFreeEnd";
                resultInfoVm.FConnection.PreviewResourceImage = "BattenFreeEnd";
                resultInfoVm.WallFraming.IsVisible = true;
                resultInfoVm.LConnection.IsVisible = false;
                resultInfoVm.FConnection.IsVisible = true;
                resultInfoVm.Ridge.IsVisible = IsRidgeVisible(resultInfoVm.Ct);
                resultInfoVm.TConnection.IsVisible = false;
                resultInfoVm.Nogging2.IsVisible = false;
                resultInfoVm.VerticalNogging.IsVisible = true;
            }
            else
            {
                // For wall hosts, the Nogging icon ends as the HorizontalNailer one, which the
                // common settings node shares, and Nogging2 uses the shared Tree\\Noging.png.
                resultInfoVm.VerticalNogging.ResourceImage =   "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

                resultInfoVm.Nogging.DisplayName =   FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer");
                resultInfoVm.Nogging2.DisplayName=FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2");

                resultInfoVm.Nogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

                resultInfoVm.Nogging.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                resultInfoVm.CommonSettings.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                resultInfoVm.Nogging2.ResourceImage = "pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                resultInfoVm.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                resultInfoVm.LConnection.IsVisible = true;
                resultInfoVm.FConnection.IsVisible = true;
                resultInfoVm.Ridge.IsVisible = IsRidgeVisible(resultInfoVm.Ct);
            }
            // Runs for both hosts and replaces the siding or flooring caption that GetSidingInfo
            // gave this node.
            resultInfoVm.VerticalNogging.DisplayName =   FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree");

            return resultInfoVm;
        }

        /// <summary>
        /// Copies Ct, Ft and every node property of this instance onto the target, so the target
        /// then presents this configuration; a null target is ignored. The (ft, mt) constructor
        /// uses it to adopt a floor or roof instance built by a factory. A node property added to
        /// the class but not listed here is not carried over, and the target keeps its own value
        /// for it.
        /// </summary>
        public void SetTo(TreeNodesInfoVM TreeInfo)
        {
            if (TreeInfo != null)
            {
                // The type values are copied along with the nodes, so GetPreviewImage on the
                // target picks the same prefix as on the source.
                TreeInfo.Ct = Ct;
                TreeInfo.Ft = Ft;
                TreeInfo.CommonSettings = CommonSettings;
                TreeInfo.WallFraming = WallFraming;
                TreeInfo.WindowFraming = WindowFraming;
                TreeInfo.DoorFraming = DoorFraming;
                TreeInfo.OpeningFraming = OpeningFraming;
                TreeInfo.LConnection = LConnection;
                TreeInfo.TConnection = TConnection;
                TreeInfo.FConnection = FConnection;
                TreeInfo.VConnection = VConnection;
                TreeInfo.Ridge = Ridge;
                TreeInfo.Nogging = Nogging;
                TreeInfo.Nogging2 = Nogging2;
                TreeInfo.VerticalNogging=VerticalNogging;
                TreeInfo.Brace = Brace;
                TreeInfo.CutOpenings = CutOpenings;
                TreeInfo.HorAdditionalElements = HorAdditionalElements;
                TreeInfo.VerAdditionalElements = VerAdditionalElements;
                TreeInfo.VertHolesElements = VertHolesElements;
                TreeInfo.DetailsOnHorElements = DetailsOnHorElements;
                TreeInfo.DetailsOnStud = DetailsOnStud;
            }
        }

        /// <summary>
        /// Pushes node captions, icons and visibility onto the live tree tabs, matching each node
        /// to the first tab whose TAG equals a fixed string. A tag missing from the collection is
        /// skipped, and for duplicate tags only the first is updated. Each lookup is wrapped
        /// separately, so a failure for one tag does not stop the rest. With a null collection
        /// every FirstOrDefault call throws ArgumentNullException, all are swallowed, and nothing
        /// changes.
        /// </summary>
        internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
        {
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), this.CommonSettings);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"),
                    this.WallFraming);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"),
                    this.WindowFraming);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"),
                    this.DoorFraming);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"),
                    this.OpeningFraming);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"),
                    this.LConnection);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"),
                    this.TConnection);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"),
                    this.FConnection);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"),
                    this.VConnection);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"),
                    this.Ridge);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"),
                    this.Nogging);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"),
                    this.Nogging2);
            }
            catch
            {
                //ignored
            }
            
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"),
                    this.VerticalNogging);
            }
            catch
            {
                //ignored
            }

            // Bridging and Bridging2 tabs receive the same Nogging and Nogging2 data as the
            // Nogging and Nogging2 tabs, so a tree using either tag naming is updated.
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"),
                    this.Nogging);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"),
                    this.Nogging2);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"),
                    this.CutOpenings);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"),
                    this.Brace);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"),
                    this.HorAdditionalElements);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"),
                    this.VerAdditionalElements);
            }
            catch
            {
                //ignored
            }

            // The tab tag here is VerHoleElements, which differs from the property name;
            // SetTabNames also leaves tabs with this tag alone.
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"),
                    this.VertHolesElements);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"),
                    this.DetailsOnHorElements);
            }
            catch
            {
                //ignored
            }

            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"),
                    this.DetailsOnStud);
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Copies one node onto one tab: the caption into Name and the icon URI into
        /// ImageResourceName. Visibility is copied only when OPEN_ALL_TREE is off, so with that
        /// flag on every tab keeps its current IsVisible. A null tab does nothing, and any
        /// exception, such as a null node, is swallowed.
        /// </summary>
        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {
                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    realNode.ImageResourceName = nodeInfo.ResourceImage;
                    if (!GLOBAL_SETTINGS.OPEN_ALL_TREE){
                        realNode.IsVisible = nodeInfo.IsVisible;
                    }
                }
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Maps a tree tag and stud type to a preview image name by joining a configuration prefix
        /// to a fixed suffix. For example, Ct Wood on a floor or roof host with tag DoorFraming and
        /// KingStud gives FloorDoorFraming_King_Studs, and the same call on a wall host gives
        /// DoorFraming_King_Studs. A Siding configuration with tag Nogging and NoggingStud gives
        /// LogNogging. Stud types not listed for window or door tags fall back to that node's
        /// stored preview name.
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            var prefix = "";
            {
                // Configurations not listed here leave the prefix empty, as does Wood on a wall
                // host. Wood on any non-wall host, roofs included, gets Floor.
                switch (Ct)
                {
                    case Config.ConfigurationType.VerticalSiding:
                        prefix =    "VerticalSiding";
                        break;
                    case Config.ConfigurationType.WoodLog:
                    case Config.ConfigurationType.Siding:
                        prefix =    "Log";
                        break;
                    case Config.ConfigurationType.Batting:
                        prefix =    "Batten";
                        break;
                    case Config.ConfigurationType.Wood:
                        if (Ft != FrameHostType.WallFrame)
                        {
                            prefix =    "Floor";
                        }
                        break;
                }
            }

            try
            {
                switch (tag)
                {
                // Opening and window framing share the window names, and TopSupportHeaderStud
                // reuses the header name.
                case  "OpeningFraming":
                case  "WindowFraming":
                    switch (studType)
                    {
                        case StudType.HeaderStud:
                            return prefix            + "WindowFraming_Header";
                        case StudType.KingStud:
                            return prefix            + "WindowFraming_King_Studs";
                        case StudType.SillStud:
                            return prefix            + "WindowFraming_Sill";
                        case StudType.TrimmerStud:
                            return prefix            + "WindowFraming_Trimmer_Studs";
                        case StudType.TopTrimmerStud:
                            return prefix            + "WindowFraming_Top_Trimmer_Studs";
                        case StudType.BottomCripleStud:
                            return prefix            + "WindowFraming_Bottom_Cripple_Studs";
                        case StudType.TopCrippleStud:
                            return prefix            + "WindowFraming_Top_Cripple_Studs";
                        case StudType.BottomTrimmerStud:
                            return prefix             + "WindowFraming_Bottom_Trimmer_Studs";
                        case StudType.TopSupportHeaderStud:
                            return prefix            + "WindowFraming_Header";
                        default:
                            return WindowFraming.PreviewResourceImage;
                    }
                // Door sill studs use the window sill name. There is no bottom cripple case for
                // doors, so that stud type falls back to the door node's stored preview.
                case  "DoorFraming":
                    switch (studType)
                    {
                        case StudType.HeaderStud:
                            return prefix        + "DoorFraming_Header";
                        case StudType.KingStud:
                            return prefix        + "DoorFraming_King_Studs";
                        case StudType.SillStud:
                            return prefix        + "WindowFraming_Sill";
                        case StudType.TrimmerStud:
                            return prefix        + "DoorFraming_Trimmer_Studs";
                        case StudType.TopTrimmerStud:
                            return prefix        + "DoorFraming_Top_Trimmer_Studs";
                        case StudType.TopCrippleStud:
                            return prefix        + "DoorFraming_Top_Cripple_Studs";
                        case StudType.TopSupportHeaderStud:
                            return        prefix + "DoorFraming_Header";
                        default:
                            return DoorFraming.PreviewResourceImage;
                    }
                // Any other tag, including null, lands here and is keyed on stud type alone,
                // except for bottom and nogging studs.
                default:
                    switch (studType)
                    {
                        case StudType.TopStud:
                            return prefix + "WallFraming_Top_Plate";
                        case StudType.BottomStud:
                            // The tag picks the bottom plate variant. Bottom_Plate_Cut and
                            // Bottom_Plate__Not_Cut (with the double underscore) select their own
                            // names, and anything else gives the plain bottom plate.
                            switch (tag)
                            {
                            case "Bottom_Plate_Cut":
                                return    prefix + "WallFraming_Bottom_Plate_Cut";
                            case "Bottom_Plate__Not_Cut":
                                return    prefix + "WallFraming_Bottom_Plate__Not_Cut";
                            default:
                                return prefix + "WallFraming_Bottom_Plate";
                            }                            
                        // Nogging studs use the tag itself as the suffix, so with the Batten
                        // prefix a tag of Bridging yields BattenBridging.
                        case StudType.NoggingStud:
                            return    prefix + tag;
                        case StudType.VerticalStud:
                            return    prefix + "WallFraming_Vertical_Stud";
                        // WallEndFEnd and every unlisted stud type give the prefix plus
                        // OpeningFrame, for example LogOpeningFrame for WoodLog or plain
                        // OpeningFrame for Wood on a wall host.
                        case StudType.WallEndFEnd:
                        default:
                            return prefix + "OpeningFrame";

                    }
                }
            }
            catch
            {
                //ignored
            }
            // Reached only when something inside the try throws, such as a null WindowFraming or
            // DoorFraming node being read by a default case.
            return OpeningFraming.PreviewResourceImage;
        }

        /// <summary>
        /// Renames the rule parameter providers inside each tree tab, using GetTabName for the
        /// current Ct and the given material and adding an index suffix for nogging providers. Tabs
        /// without providers and five detail or additional-element tags are left alone. Providers
        /// tagged CustomDisplayName are skipped outright. Three custom opening tags keep their own
        /// names, though if they are double-tab opening providers, the providers nested in them are
        /// still renamed.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
        {
            try
            {
                // A null collection does nothing.
                if (treeTabs!=null)
                {
                    foreach (NameIRuleParameterProviderExtended TreeTab in treeTabs)
                    {
                        // A failure anywhere in a tab, for example a null entry in
                        // RuleParamProvider, abandons the rest of that tab's providers but not
                        // later tabs.
                        try
                        {
                            // Tabs tagged DetailsOnHorElements, VerHoleElements, DetailsOnStud,
                            // AdditionalDetails or HorAdditionalElements are not touched, and
                            // their providers keep the names they already have.
                            if (TreeTab?.RuleParamProvider!=null && TreeTab.TAG != "DetailsOnHorElements"&&TreeTab.TAG!="VerHoleElements"&&TreeTab.TAG!="DetailsOnStud"&&TreeTab.TAG!="AdditionalDetails"&&TreeTab.TAG!="HorAdditionalElements"){
                                foreach (var provider in  TreeTab.RuleParamProvider)
                                {
                                    // CustomDisplayName providers are skipped entirely, including
                                    // any providers nested in them.
                                    if (provider.TAG != "CustomDisplayName"){
                                        if (provider.TAG != "CustomHeaderSill" && provider.TAG != "JoinedOpeningBottomTrimmer"
                                                                               && provider.TAG != "JoinedTrimmerCustomType")
                                        {

                                            // GroupName is the fallback caption when the stud type
                                            // is INVALID or no stud-type name is found.
                                            var displayName = GetTabName(Ct, provider.TAG, provider.GroupName,
                                                provider.StudsType, mt);
                                            // The first matching case wins. A NoggingInfoVM gets
                                            // the suffix from GetRomanNumberFromIndexSkipFirst for
                                            // its Index, and a NoggingBlockVm gets its own
                                            // GetIndexString, so repeated nogging providers read
                                            // as the base caption plus that suffix.
                                            switch (provider)
                                            {
                                                case NoggingInfoVM noggingProvider:
                                                    provider.DisplayName = displayName +
                                                                           NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(noggingProvider.Index);
                                                    break;
                                                case NoggingBlockVm nogging2Provider:
                                                    provider.DisplayName = displayName +
                                                                           nogging2Provider.GetIndexString();
                                                    break;
                                                default:
                                                    provider.DisplayName = displayName;
                                                    break;
                                            }
                                        }

                                        // Sits outside the custom-tag check above, so a double-tab
                                        // opening provider with one of those three tags keeps its
                                        // caption while its nested providers are renamed.
                                        if (provider is DoubleTabOpeningRuleParameterProviderBase mixedProvider)
                                        {
                                            try
                                            {
                                                foreach (var dependentParam in mixedProvider.RuleParameters)
                                                {
                                                    // Only parameters whose ValueObject is an
                                                    // ObservableCollectionEx of
                                                    // IRuleParameterExtendedProvider hold nested
                                                    // providers; other parameter values are passed over.
                                                    if (dependentParam.ValueObject is ObservableCollectionEx<IRuleParameterExtendedProvider> dependentProvider)
                                                    {
                                                        foreach (var dependentValue in dependentProvider)
                                                        {
                                                            // The nested exclusion list is shorter: null entries
                                                            // and the CustomHeaderSill and CustomDisplayName
                                                            // tags are skipped, but JoinedOpeningBottomTrimmer
                                                            // and JoinedTrimmerCustomType are renamed at this
                                                            // level.
                                                            if (dependentValue != null && dependentValue.TAG != "CustomHeaderSill"
                                                                                       && dependentValue.TAG != "CustomDisplayName")
                                                            {
                                                                var displayName = GetTabName(Ct, dependentValue.TAG,dependentValue.GroupName, dependentValue.StudsType, mt);
                                                                switch (dependentValue)
                                                                {
                                                                    case NoggingInfoVM noggingProvider:
                                                                        dependentValue.DisplayName = displayName +
                                                                                                     NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(noggingProvider.Index);
                                                                        break;
                                                                    case NoggingBlockVm nogging2Provider:
                                                                        dependentValue.DisplayName = displayName +
                                                                                                     nogging2Provider.GetIndexString();
                                                                        break;
                                                                    default:
                                                                        dependentValue.DisplayName = displayName;
                                                                        break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                // ignored
                                            }
                                        }
                                    }
                                    
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
             
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Returns the caption for a provider. When the stud type is not INVALID,
        /// StudTypeUtilities.GetEnumName is asked with the stud type, configuration, material and
        /// tab tag, and a non-blank answer wins. Otherwise, or if that call throws, defaultValue is
        /// returned unchanged, even if it is null or empty. For example, StudType INVALID skips the
        /// lookup and returns the GroupName passed in by SetTabNames.
        /// </summary>
        private string GetTabName(Config.ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
        {
           try
           {
                if (st != StudType.INVALID)
                {
                    var tabHeaderString = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
                    if (!string.IsNullOrWhiteSpace(tabHeaderString))
                    {
                        return tabHeaderString;
                    }
                }
           }
            catch
           {
               //ignored
           }
            return defaultValue;
        }
    }
}

/*
 * Pairs a settings object with a connection object so the two can be passed around as one unit for
 * a middle stud ridge block. No logic runs here. The settings are created by a property
 * initializer, while the connection stays unassigned until a caller sets it. Code that reads Block
 * should therefore expect null. BlockSettings is non-null right after construction and becomes
 * null only if a caller assigns null to it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using ObvoTra.Geometry.Starter.Geom3D.Polygon3.Boolean;
using ObvoTra.Geometry.Quark.V.V3;
using System.Reflection.Emit;

using ObvoTra.Revit.Extentions;
using ObvoTra.Geometry.Quark.Modelling.MathematicalModels;
using ObvoTra.Geometry.Starter.Geom3D.Polyline3.Boolean;
using ObvoTra.Revit.FramingExtensions4D.Classes.LayoutAnalyze.Layouters;
using ObvoTra.Revit.FramingExtensions4D.Classes.Worksharing.CapturingFramingElements;
using ObvoTra.Revit.FramingExtensions4D.Classes.ElementAction.FramingElementAction.ElementAxis;
using ObvoTra.Revit.FramingExtensions4D.Classes.Worksharing.Standards.FramingJoins;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Apply.MouseRectTool;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Apply.Niche;
using ObvoTra.Geometry.Quark.Modelling.Void;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using System.Security.Policy;
using ObvoTra.Geometry.Starter.Plane;
using ObvoTra.Geometry.Starter.Regulation;
using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges.MiddleStudRidge.Model;

using ObvoTra.Revit.FramingExtensions4D.Classes.Visions.Graphics.DirectContexts;
using ObvoTra.Revit.FramingExtensions4D.Classes.Visions.Graphics.DirectContexts.Simple;
using ObvoTra.Revit.FramingExtensions4D.Classes.Worksharing.Standards.PurlinBlockJoins;
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.GeneralFramingJoins.Connections;
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Details;
using Autodesk.Revit.DB.Visual;
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Service;
using ObvoTra.Revit.FramingExtensions4D.Classes.VectorPictures.CreateFittingPlane;
using ObvoTra.Revit.FramingExtensions4D.Classes.Worksharing.Standards.MiddleStudRidgeJoins;
using ObvoTra.Revit.FramingExtensions4D.Classes.Worksharing.FindHorizontalElement;
using ObvoTra.Revit.FramingExtensions4D.Classes.Worksharing.Standards.PanelInnerTrimmerStudBlockJoins;
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Details.JointBasedTrim;
using ObvoTra.Revit.FramingExtensions4D.Classes.FramingIntersections.FramingCrossSections;
using ObvoTra.Geometry.Starter.GeometrySchema;
namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges.MiddleStudRidge
{
   /// <summary>
   /// Both properties have public getters and setters and neither setter validates its input. An
   /// assigned settings instance is held by reference, so edits made through another reference to
   /// the same object show up here too.
   /// </summary>
   public class MiddleStudBlock
    {

        /// <summary>
        /// The initializer runs before the constructor body for every new instance, so each block
        /// gets its own settings object rather than sharing one. Assigning through the setter
        /// replaces the reference without changing the object that was held before.
        /// </summary>
        public MiddleStudBlockSettings BlockSettings { get; set; } = new MiddleStudBlockSettings();


        /// <summary>
        /// The body is empty, so all initial state comes from the property initializers. Any setup
        /// added here would run after BlockSettings already exists.
        /// </summary>
        public MiddleStudBlock()
        {


        }


        /// <summary>
        /// There is no initializer, so this holds the type's default value until a caller sets it.
        /// Nothing in this class fills it or checks it.
        /// </summary>
        public CustomConnectionBase Block { get; set; }



    }


}

/*
 * Holds a single vertical frame segment for a caller to set and read later, with no behaviour of
 * its own. Neither a property initializer nor the empty constructor gives the segment a value. Any
 * code that reads it before it is assigned gets the default value for its type. The public setter
 * lets the held segment be replaced at any time, and the class does not check what it receives.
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
    /// This is a mutable container: reassigning Segment lets one instance serve different segments,
    /// and readers always see the value assigned most recently.
    /// </summary>
    public class MiddleStudBlockManager
    {
        /// <summary>
        /// The setter does no validation and there is no initializer, so null can be stored and
        /// read back. Callers must assign this before relying on it.
        /// </summary>
        public VerticalFrameSegment Segment { get; set; }
        /// <summary>
        /// The body is empty, so a new object starts with Segment at its default value.
        /// </summary>
        public MiddleStudBlockManager()
        {

        }
    }
}

/*
 * Declares a settings type that carries no values and has no members beyond those every object
 * inherits. The block's property initializer creates one instance per block, so each block's
 * settings are independent. With no state, any two instances behave the same. Fields added here
 * become reachable through every block's BlockSettings without any change to the block's
 * constructor.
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
    /// This is a class, so instances are passed by reference. Once fields exist, a settings object
    /// shared between holders will reflect edits made through any of them.
    /// </summary>
    public class MiddleStudBlockSettings
    {



        /// <summary>
        /// The explicit parameterless constructor keeps new MiddleStudBlockSettings() valid, which
        /// the block's property initializer depends on. Without it, adding another constructor
        /// would remove the implicit default one and break that initializer.
        /// </summary>
        public MiddleStudBlockSettings()
        {


        }


    }


}

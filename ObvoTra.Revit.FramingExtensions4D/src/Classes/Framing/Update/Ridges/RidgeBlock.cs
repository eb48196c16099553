using Autodesk.Revit.DB;
using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges
{
    /// <summary>
    /// Class where all functionalities relative with ridges
    /// are placed.
    /// </summary>
    public class RidgeBlock
    {
        /// <summary>
        /// Settings used to update ridges
        /// </summary>
        public RidgeBlockSettings BlockSettings { get; set; } = new RidgeBlockSettings();

        /// <summary>
        /// Constructor
        /// </summary>
        public RidgeBlock()
        {
        }

        /// <summary>
        /// CustomFramingJoin block
        /// </summary>
        public CustomConnectionBase Block { get; set; }

    }

    /// <summary>
    /// Settings used to fill ridges
    /// </summary>
    public class RidgeBlockSettings
    {
        /// <summary>
        /// If to rotate facing of added studs to outside of frame
        /// </summary>
        public bool RotateFacingOfStudToOutsideOfFrame { get; set; } = true;

        /// <summary>
        /// Only fill the highest line of ridges
        /// </summary>
        public bool AllowOnlyOneHighestRidge { get; set; } = true;
    }
}

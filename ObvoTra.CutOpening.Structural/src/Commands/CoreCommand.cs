using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ObvoTra.CutOpening.Structural.Commands
{
    /// <summary>
    /// A CutOpening command as Revit runs it: Core dispatches the command's action.
    /// </summary>
    public abstract class CoreCommand : IExternalCommand
    {
        /// <summary>
        /// The action string Core dispatches.
        /// </summary>
        public abstract string Action { get; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var core = new Core { uiApp = commandData.Application, message = message, elements = elements, action = Action };
            core.Start();
            message = core.message;
            return core.Result;
        }
    }
}

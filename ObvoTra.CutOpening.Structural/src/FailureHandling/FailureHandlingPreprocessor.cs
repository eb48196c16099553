using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ObvoTra.CutOpening.Structural.FailureHandling
{
    /// <summary>
    /// Handles the failures of the add-in's transactions for the Revit application it works in.
    /// </summary>
    public class FailureHandlingPreprocessor : IFailuresPreprocessor
    {
        public FailureHandlingPreprocessor(UIApplication uiApp)
        {
            UiApp = uiApp;
        }

        public UIApplication UiApp { get; }
    }
}

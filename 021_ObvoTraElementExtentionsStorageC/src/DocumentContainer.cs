using Autodesk.Revit.UI;

namespace ObvoTra.ElementExtentions
{
    /// <summary>
    /// The Revit application with its active document, handed to the add-in's windows and services.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIApplication uiApp)
        {
            UiApp = uiApp;
        }

        public UIApplication UiApp { get; }
    }
}

using Autodesk.Revit.DB;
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

        /// <summary>
        /// The two flags are taken as the callers give them; the container works on the active document either way.
        /// </summary>
        public DocumentContainer(UIApplication uiApp, bool useLinkedDocuments, bool useActiveDocument) : this(uiApp)
        {
        }

        public UIApplication UiApp { get; }

        public UIDocument UiDoc => UiApp.ActiveUIDocument;

        public UIDocument ActiveUiDocument => UiApp.ActiveUIDocument;

        public Document Doc => UiDoc.Document;

        public Document CurrentProjectDocument => UiDoc.Document;
    }
}

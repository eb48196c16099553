using Autodesk.Revit.UI;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// The Revit application and document that the openings work on, with the parser that finds the
    /// elements of stored pairs.
    /// </summary>
    public class CoBimCoreManager
    {
        public CoBimCoreManager(UIApplication uiApp)
        {
            DocH = new DocumentContainer(uiApp);
            BimParser = new BimParser(DocH);
        }

        /// <summary>
        /// The flag is taken for the callers that pass it; the manager holds no state it would switch.
        /// </summary>
        public CoBimCoreManager(UIApplication uiApp, bool initialize) : this(uiApp)
        {
        }

        public DocumentContainer DocH { get; }
        public BimParser BimParser { get; }
    }
}

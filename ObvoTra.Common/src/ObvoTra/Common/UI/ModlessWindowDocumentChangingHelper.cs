using System;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace ObvoTra.Common.UI
{
    /// <summary>
    /// Closes a modeless window when the user switches Revit to another document, because the window's
    /// data belongs to the document that was active when it opened.
    /// </summary>
    public class ModlessWindowDocumentChangingHelper
    {
        private readonly Window _window;
        private readonly UIApplication _uiApp;
        private readonly Document _document;

        public ModlessWindowDocumentChangingHelper(Window window, UIApplication uiApp)
        {
            _window = window;
            _uiApp = uiApp;
            _document = uiApp.ActiveUIDocument?.Document;
            _uiApp.Idling += UiApp_Idling;
            _window.Closed += Window_Closed;
        }

        private void UiApp_Idling(object sender, IdlingEventArgs e)
        {
            if (_uiApp.ActiveUIDocument?.Document != _document)
            {
                _window.Close();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            _uiApp.Idling -= UiApp_Idling;
        }
    }
}

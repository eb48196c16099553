using System;
using Autodesk.Revit.UI;
using ObvoTra.Common.Excecutors.Abstraction;

namespace ObvoTra.Common.Excecutors.Implementations
{
    /// <summary>
    /// Runs each task with the Revit application at once; after Dispose tasks are no longer run.
    /// </summary>
    public class ActionExecutor : ITaskExecutor
    {
        private readonly UIApplication _uiApp;
        private bool _disposed;

        public ActionExecutor(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        public void Execute(Action<UIApplication> task)
        {
            if (!_disposed)
            {
                task(_uiApp);
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}

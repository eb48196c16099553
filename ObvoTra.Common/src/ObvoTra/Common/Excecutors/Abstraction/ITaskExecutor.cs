using System;
using Autodesk.Revit.UI;

namespace ObvoTra.Common.Excecutors.Abstraction
{
    /// <summary>
    /// Runs work that needs the Revit application for a window; disposed when the window closes.
    /// </summary>
    public interface ITaskExecutor : IDisposable
    {
        void Execute(Action<UIApplication> task);
    }
}

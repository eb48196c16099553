using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace ObvoTra.Common.UI
{
    /// <summary>
    /// Opens the help page in the browser when F1 is pressed in the window.
    /// </summary>
    public static class WindowHelpCommand
    {
        public static void SetWindowHelpCommand(Window window, string helpUrl)
        {
            window.CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (sender, e) => Process.Start(helpUrl)));
        }
    }
}

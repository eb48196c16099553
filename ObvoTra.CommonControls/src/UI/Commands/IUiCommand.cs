using System.Windows.Input;

namespace ObvoTra.CommonControls.UI.Commands
{
    /// <summary>
    /// A command of a view's menu: what its menu item runs.
    /// </summary>
    public interface IUiCommand
    {
        ICommand Command { get; }
    }
}

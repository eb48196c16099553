using System.Linq;
using System.Windows;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base
{
    /// <summary>
    /// Base of the smart-details dialogs' view models: change notification, and closing the window that
    /// shows the view model with a result.
    /// </summary>
    public abstract class ViewModelBaseForDetails : ViewModelBase
    {
        /// <summary>
        /// Closes the open window whose data context is this view model, with the dialog result.
        /// </summary>
        protected void CloseView(bool dialogResult)
        {
            var view = Application.Current?.Windows.OfType<Window>().FirstOrDefault(window => window.DataContext == this);
            if (view == null)
            {
                return;
            }
            view.DialogResult = dialogResult;
            view.Close();
        }
    }
}

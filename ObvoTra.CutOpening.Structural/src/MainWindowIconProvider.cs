using System.Drawing;

namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// The icon of the add-in's windows, shipped in the assembly.
    /// </summary>
    public static class MainWindowIconProvider
    {
        public static Icon GetIcon()
        {
            using (var stream = typeof(MainWindowIconProvider).Assembly.GetManifestResourceStream("ObvoTra.CutOpening.Structural.Resources.MainWindow.ico"))
            {
                return new Icon(stream);
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.UC
{
    /// <summary>
    /// Shows the path of the file a form works on, with a button to pick another one.
    /// </summary>
    public class UCSelectedFile : UserControl
    {
        public TextBox textBoxFilePath;
        public Button buttonSelectNewFile;

        /// <summary>
        /// Raised by the browse button; the form picks and reads the new file.
        /// </summary>
        public event EventHandler SelectNewFileExternalEvent;

        public UCSelectedFile()
        {
            textBoxFilePath = new TextBox { ReadOnly = true, Width = 300, Anchor = AnchorStyles.Left };
            buttonSelectNewFile = new Button { Text = "...", Width = 30 };
            buttonSelectNewFile.Click += (sender, e) => SelectNewFileExternalEvent?.Invoke(this, e);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            panel.Controls.Add(textBoxFilePath);
            panel.Controls.Add(buttonSelectNewFile);
            Controls.Add(panel);
            AutoSize = true;
        }

        public void SetInitialPath(string path)
        {
            textBoxFilePath.Text = path;
        }
    }
}

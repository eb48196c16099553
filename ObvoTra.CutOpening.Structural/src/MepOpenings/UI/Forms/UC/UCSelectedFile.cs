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

        /// <summary>
        /// Raised after the control's own file dialog picked a file (when nothing handles SelectNewFileExternalEvent).
        /// </summary>
        public event EventHandler AfterSelect;

        /// <summary>
        /// The file types the control's own file dialog offers.
        /// </summary>
        public string Filter { get; set; }

        public string SelectedPath => textBoxFilePath.Text;

        public UCSelectedFile()
        {
            textBoxFilePath = new TextBox { ReadOnly = true, Width = 300, Anchor = AnchorStyles.Left };
            buttonSelectNewFile = new Button { Text = "...", Width = 30 };
            buttonSelectNewFile.Click += (sender, e) =>
            {
                if (SelectNewFileExternalEvent != null)
                {
                    SelectNewFileExternalEvent(this, e);
                    return;
                }
                using (var dialog = new OpenFileDialog { Filter = Filter })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        SetInitialPath(dialog.FileName);
                        AfterSelect?.Invoke(this, e);
                    }
                }
            };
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

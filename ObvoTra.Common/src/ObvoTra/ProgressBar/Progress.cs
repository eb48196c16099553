using System.Windows.Forms;

namespace ObvoTra.ProgressBar
{
    /// <summary>
    /// A small modeless window with a status line, a progress bar counting processed items and an
    /// optional Cancel button; one window at a time.
    /// </summary>
    public static class Progress
    {
        private static Form _form;
        private static Label _status;
        private static System.Windows.Forms.ProgressBar _bar;
        private static Button _cancel;

        /// <summary>
        /// True once the user pressed Cancel in the current window.
        /// </summary>
        public static bool Cancelled { get; private set; }

        public static void Show(string title)
        {
            Hide();
            Cancelled = false;
            _status = new Label { Dock = DockStyle.Top, Height = 24 };
            _bar = new System.Windows.Forms.ProgressBar { Dock = DockStyle.Top, Height = 20 };
            _cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, Visible = false };
            _cancel.Click += (sender, e) => Cancelled = true;
            _form = new Form
            {
                Text = title,
                Width = 400,
                Height = 130,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false
            };
            _form.Controls.Add(_cancel);
            _form.Controls.Add(_bar);
            _form.Controls.Add(_status);
            _form.Show();
            Application.DoEvents();
        }

        public static void ShowCancelButton()
        {
            if (_form != null)
            {
                _cancel.Visible = true;
            }
        }

        public static void HideCancelButton()
        {
            if (_form != null)
            {
                _cancel.Visible = false;
            }
        }

        /// <summary>
        /// The items counted so far and the count they go up to; 0 without a window.
        /// </summary>
        public static int Counter => _form == null ? 0 : _bar.Value;

        public static int CounterMaximum => _form == null ? 0 : _bar.Maximum;

        public static void SetStatus(string status)
        {
            if (_form != null)
            {
                _status.Text = status;
                Application.DoEvents();
            }
        }

        public static void InitCounter(int count)
        {
            if (_form != null)
            {
                _bar.Maximum = count;
                _bar.Value = 0;
            }
        }

        public static void IncrementProgressCounter()
        {
            if (_form != null && _bar.Value < _bar.Maximum)
            {
                _bar.Value++;
                Application.DoEvents();
            }
        }

        public static void Hide()
        {
            _form?.Close();
            _form?.Dispose();
            _form = null;
        }
    }
}

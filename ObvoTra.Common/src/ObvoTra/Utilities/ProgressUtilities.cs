using ObvoTra.ProgressBar;

namespace ObvoTra.Utilities
{
    /// <summary>
    /// The progress window as the add-ins call it.
    /// </summary>
    public static class ProgressUtilities
    {
        private static bool _showCountInStatus;

        /// <summary>
        /// Shows the window with the title, with a Cancel button when the work can be stopped.
        /// </summary>
        public static void Show(string title, bool canCancel = false)
        {
            Progress.Show(title);
            if (canCancel)
            {
                Progress.ShowCancelButton();
            }
        }

        public static void SetStatus(string status) => Progress.SetStatus(status);

        /// <summary>
        /// Shows the percentage text in the status line.
        /// </summary>
        public static void SetPercentage(string percentage) => Progress.SetStatus(percentage);

        public static void InitCounter(int count) => Progress.InitCounter(count);

        /// <summary>
        /// With showInStatus, the status line tells how many of the items are done.
        /// </summary>
        public static void InitCounter(int count, bool showInStatus)
        {
            Progress.InitCounter(count);
            _showCountInStatus = showInStatus;
        }

        public static void IncrementProgressCounter() => IncrementProgressCounter(_showCountInStatus);

        public static void IncrementProgressCounter(bool showInStatus)
        {
            Progress.IncrementProgressCounter();
            if (showInStatus)
            {
                Progress.SetStatus(Progress.Counter + " / " + Progress.CounterMaximum);
            }
        }

        /// <summary>
        /// True once the user pressed Cancel in the progress window.
        /// </summary>
        public static bool WasTerminatedByUser() => Progress.Cancelled;

        public static void HideCancel() => Progress.HideCancelButton();

        public static void Hide() => Progress.Hide();
    }
}

using ObvoTra.ProgressBar;

namespace ObvoTra.Utilities
{
    /// <summary>
    /// The progress window as the add-ins call it.
    /// </summary>
    public static class ProgressUtilities
    {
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

        public static void InitCounter(int count) => Progress.InitCounter(count);

        public static void IncrementProgressCounter() => Progress.IncrementProgressCounter();

        public static void Hide() => Progress.Hide();
    }
}

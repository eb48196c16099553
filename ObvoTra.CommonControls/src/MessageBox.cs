namespace ObvoTra.CommonControls
{
    /// <summary>
    /// The suite's message box: a message with a caption, buttons and an icon, answered by the user.
    /// </summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            var result = System.Windows.Forms.MessageBox.Show(text, caption,
                (System.Windows.Forms.MessageBoxButtons)button, (System.Windows.Forms.MessageBoxIcon)image);
            return (MessageBoxResult)result;
        }
    }

    /// <summary>
    /// Buttons of a message box (same values as the Windows message box's).
    /// </summary>
    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    /// <summary>
    /// Icon of a message box (same values as the Windows message box's).
    /// </summary>
    public enum MessageBoxImage
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64
    }

    /// <summary>
    /// Answer of a message box (same values as the Windows message box's).
    /// </summary>
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }
}

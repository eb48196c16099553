using System.Windows;

namespace ObvoTra.CommonControls.Notification
{
    public partial class NotificationWindow : Window
    {
        public NotificationWindow()
        {
            // Loads the paired XAML layout; without it the markup is never applied.
            this.InitializeComponent();
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "ObvoTra.Wpf.Styles.Behaviors")]

namespace ObvoTra.Wpf.Styles.Behaviors
{
    /// <summary>
    /// When enabled on a data grid, a click anywhere on a row selects or unselects the whole row.
    /// </summary>
    public static class DataGridRowClickSelectionBehavior
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(DataGridRowClickSelectionBehavior), new PropertyMetadata(false, OnIsEnabledChanged));

        public static bool GetIsEnabled(DependencyObject element) => (bool)element.GetValue(IsEnabledProperty);
        public static void SetIsEnabled(DependencyObject element, bool value) => element.SetValue(IsEnabledProperty, value);

        private static void OnIsEnabledChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            if (element is DataGrid grid)
            {
                grid.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
                if ((bool)e.NewValue)
                {
                    grid.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
                }
            }
        }

        private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var node = e.OriginalSource as DependencyObject;
            while (node != null && !(node is DataGridRow))
            {
                node = VisualTreeHelper.GetParent(node);
            }
            if (node is DataGridRow row)
            {
                row.IsSelected = !row.IsSelected;
            }
        }
    }
}

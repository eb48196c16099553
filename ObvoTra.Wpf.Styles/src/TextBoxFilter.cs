using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.quadelia.com/wpfextensions", "ObvoTra.Wpf.Styles")]

namespace ObvoTra.Wpf.Styles
{
    /// <summary>
    /// Attached properties of a filtering text box: a search icon and a placeholder text.
    /// </summary>
    public static class TextBoxFilter
    {
        public static readonly DependencyProperty HasSearchIconProperty =
            DependencyProperty.RegisterAttached("HasSearchIcon", typeof(bool), typeof(TextBoxFilter), new PropertyMetadata(false));

        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(TextBoxFilter), new PropertyMetadata(""));

        public static bool GetHasSearchIcon(DependencyObject element) => (bool)element.GetValue(HasSearchIconProperty);
        public static void SetHasSearchIcon(DependencyObject element, bool value) => element.SetValue(HasSearchIconProperty, value);
        public static string GetPlaceholder(DependencyObject element) => (string)element.GetValue(PlaceholderProperty);
        public static void SetPlaceholder(DependencyObject element, string value) => element.SetValue(PlaceholderProperty, value);
    }
}

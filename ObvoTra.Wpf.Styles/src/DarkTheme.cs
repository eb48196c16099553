namespace ObvoTra.Wpf.Styles
{
   internal class DarkTheme : IThemeResources
   {
   }
}

namespace ObvoTra.Wpf.Styles
{
   internal class LightTheme : IThemeResources
   {
   }
}

namespace ObvoTra.Wpf.Styles
{
   internal class CommonTheme : IThemeResources
   {
   }
}

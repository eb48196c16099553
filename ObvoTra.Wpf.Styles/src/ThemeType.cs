namespace ObvoTra.Wpf.Styles
{
   internal enum ThemeType
   {
      Light,
      Dark
   }
}

namespace ObvoTra.Wpf.Styles
{
   /// <summary>
   /// A set of style resources that a theme brings.
   /// </summary>
   internal interface IThemeResources
   {
   }
}

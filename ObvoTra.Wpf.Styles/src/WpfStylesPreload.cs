namespace ObvoTra.Wpf.Styles
{
   /// <summary>
   /// Created by the preloader so that this assembly loads before the first window needs its styles.
   /// </summary>
   public class WpfStylesPreload
   {
   }
}

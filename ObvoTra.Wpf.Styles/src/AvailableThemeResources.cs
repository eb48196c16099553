/*
 * Collects the shared theme resources plus one resource set per theme type, filling in light and
 * dark sets on construction.
 */
using System.Collections.Generic;

namespace ObvoTra.Wpf.Styles
{
   internal class AvailableThemeResources
   {
      public IThemeResources CommonResources { get; set; }

      public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new Dictionary<ThemeType, IThemeResources>();

      public AvailableThemeResources()
      {
         CommonResources = new CommonTheme();
         // Add throws on a duplicate key, so each theme type can be registered only once here.
         ThemesResources.Add(ThemeType.Light, new LightTheme());
         ThemesResources.Add(ThemeType.Dark, new DarkTheme());
      }
   }
}

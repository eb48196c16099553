/*
 * Forces several assemblies to load up front by constructing, then discarding, one instance of a
 * type from each.
 */
using ObvoTra.Wpf.Common;
using ObvoTra.Wpf.Controls;
using ObvoTra.Wpf.Extensions;
using ObvoTra.Wpf.Styles;
using Ac.WpfControls;
using ObvoTra.TreeListViewControl.TreeListViewCustom;
using ObvoTra.HelpWindow.ToolTipModlessWindow;

namespace ObvoTra.Wpf.Preload
{
    public static class Preloader
    {
        public static void Load()
        {
            // Namespace prefixes are needed because both namespaces define a type named
            // WpfStylesPreload.
            new Extensions.WpfStylesPreload();
            new Styles.WpfStylesPreload();
            new Controls.Preload();
            new Common.Preload();
            new IntegerUpDown();
            new TextChangedBehavior();
            new HelpItem();
            new Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
        }
    }
}

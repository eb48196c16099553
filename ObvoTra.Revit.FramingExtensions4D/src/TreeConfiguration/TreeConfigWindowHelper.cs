/*
 * Loads XAML resource dictionaries packed into the FramingExtensions4D assembly and merges them
 * into a TreeConfigMainWindow, so the window can resolve the templates its configuration tabs use.
 * The first method builds ten dictionaries plus one truss dictionary, then merges the ten in a
 * fixed order. The second method adds only the truss member mark dictionary. Neither method keeps
 * state between calls, and each call builds new dictionary instances, so calling a method twice on
 * one window merges the same files twice.
 */
using System;
using System.Windows;
using ObvoTra.CommonControls.UI.TreeConfiguration;

namespace ObvoTra.Revit.FramingExtensions4D.TreeConfiguration
{
	/// <summary>
	/// Static and stateless: every dictionary comes from the window's Resources, which the caller
	/// passes in.
	/// </summary>
	public static class TreeConfigWindowHelper
	{
		/// <summary>
		/// Merges the shared template dictionaries into the configuration window so its tabs can
		/// resolve their data templates. Each Source assignment loads its XAML at once, so a
		/// missing resource throws before anything is merged.
		/// </summary>
		public static void SetTemplateDictionaries(TreeConfigMainWindow window)
		{
			// Each pack URI names the assembly by its short name, and the part after "component"
			// is the resource path inside that assembly.
			ResourceDictionary comboBoxTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\ComboBox.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary headerTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\HeaderTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary smartAssembliesTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\Templates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary smartAssembliesConfigTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\ConfigTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			// This tab template dictionary, like the custom join, hip valley, framing dimensioning
			// and numbering setup ones below, serves one configuration area of the window.
			ResourceDictionary partConfigurationTabTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\View\\TabTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary customJoinTabTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary hipValleyTabTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary framingDimensioningTabTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary cncMarkingTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Classes\\CNC\\MarkingConfig\\Templates.xaml", UriKind.RelativeOrAbsolute)
			};
			ResourceDictionary numberingSetupTabTemplates = new ResourceDictionary()
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			// This truss dictionary is loaded but never merged into the window here.
			// SetTrussNumberingTemplateDictionaries merges it on its own.
			ResourceDictionary resourceDictionary = new ResourceDictionary();
			// The Source is set after construction rather than in an initializer, but it still
			// loads the XAML at this point, so a missing file throws here too.
			resourceDictionary.Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute);
			// Merge order matters: for a duplicate key, a dictionary merged later overrides the
			// ones before it.
			window.Resources.MergedDictionaries.Add(comboBoxTemplates);
			// Merging starts only after all the loads above have succeeded, so a failed load
			// leaves the window's merged dictionaries unchanged.
			window.Resources.MergedDictionaries.Add(headerTemplates);
			window.Resources.MergedDictionaries.Add(smartAssembliesTemplates);
			window.Resources.MergedDictionaries.Add(smartAssembliesConfigTemplates);
			window.Resources.MergedDictionaries.Add(partConfigurationTabTemplates);
			window.Resources.MergedDictionaries.Add(customJoinTabTemplates);
			window.Resources.MergedDictionaries.Add(hipValleyTabTemplates);
			window.Resources.MergedDictionaries.Add(framingDimensioningTabTemplates);
			window.Resources.MergedDictionaries.Add(cncMarkingTemplates);
			// The numbering setup dictionary is merged last, so any key it shares with the nine
			// dictionaries before it wins.
			window.Resources.MergedDictionaries.Add(numberingSetupTabTemplates);
		}
		/// <summary>
		/// Merges only the truss member mark templates, for windows that need that tab alone.
		/// </summary>
		public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
		{
			// This instance is separate from the truss dictionary loaded in
			// SetTemplateDictionaries, so that earlier load is not reused.
			ResourceDictionary trussMemberMarkTemplates = new ResourceDictionary
			{
				Source = new Uri("pack://application:,,,/ObvoTra.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute)
			};
			// The dictionary is added after any already merged, so if SetTemplateDictionaries ran
			// first, truss keys override matching keys from those ten dictionaries.
			window.Resources.MergedDictionaries.Add(trussMemberMarkTemplates);
		}
	}
}

/*
 * Adds a wall thickness to a frame configuration. The thickness is not written to or read from
 * XML, so instances created by deserialization keep the default -1.0.
 */
using Autodesk.Revit.DB.Structure;
using System.Xml.Serialization;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using Config = ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
	public class FrameConfigurationBaseSmartWalls : FrameConfigurationBase
	{
		[XmlIgnore] public double ThicknessApi = -1.0;
		public FrameConfigurationBaseSmartWalls()
		{
		}
		/// <summary>
		/// Passes null as the display name, so DisplayName shows Name until one is set.
		/// </summary>
		public FrameConfigurationBaseSmartWalls(string name, string guid, Config.ConfigurationType configurationType, int structuralMaterialType, double thicknessApi) : base(name, guid, configurationType, structuralMaterialType, null)
		{
			ThicknessApi = thicknessApi;
		}
	}
}

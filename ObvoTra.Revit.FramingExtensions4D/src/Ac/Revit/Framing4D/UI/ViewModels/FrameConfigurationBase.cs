/*
 * Describes one selectable frame configuration by name, guid, configuration type and structural
 * material, with a display name that falls back to the name. The static helpers build a
 * placeholder entry whose type is NONE.
 */
using System;
using Autodesk.Revit.DB.Structure;
using System.Windows;
using System.Windows.Interop;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using Config = ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;
using ObvoTra.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
	public class FrameConfigurationBase
	{
		private string _name;
		private string _displayName;
		private string _guid;
		private Config.ConfigurationType _ct;
		public Config.ConfigurationType Ct
		{
			get
			{
				return _ct;
			}
			set => _ct = value;
		}
		public string Name
		{
			get
			{
				return _name;
			}
			set => _name = value;
		}
		/// <summary>
		/// Excluded from XML serialization. When the stored display name is null, empty or
		/// whitespace, the getter returns Name, so an instance built with displayName null shows
		/// its Name.
		/// </summary>
		[XmlIgnore] public string DisplayName
		{
			get
			{
				if (string.IsNullOrWhiteSpace(_displayName))
				{
					return Name;
				}
				return _displayName;
			}
			set => _displayName = value;
		}
		public string Guid
		{
			get
			{
				return _guid;
			}
			set => _guid = value;
		}
		public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;
		/// <summary>
		/// XmlSerializer needs a parameterless constructor to create instances when reading.
		/// </summary>
		public FrameConfigurationBase()
		{
		}
		public FrameConfigurationBase(string name, string guid, Config.ConfigurationType configurationType, int structuralMaterialType, string displayName = null)
		{
			_name = name;
			_guid = guid;
			Ct = configurationType;
			try
			{
				StrMaterialType = (StructuralMaterialType)structuralMaterialType;
			}
			catch
			{
			}
			_displayName = displayName;
		}
		public static FrameConfigurationBase GetNone()
		{
			// The placeholder takes the NONE description as its name, the guid string "-1" and
			// material value 0.
			return new FrameConfigurationBase(GetNoneString(), "-1", Config.ConfigurationType.NONE, 0);
		}
		public static string GetNoneString()
		{
			return Config.ConfigurationType.NONE.GetDescription();
		}
	}
}

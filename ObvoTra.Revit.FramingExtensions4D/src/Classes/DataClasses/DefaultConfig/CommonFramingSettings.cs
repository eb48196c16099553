/*
 * Holds framing settings for XML serialization, where one general flag shares a common type across
 * all framing elements and separate plate and stud flags default to it.
 */
using Autodesk.Revit.DB.Structure;

using System.Xml.Serialization;

#nullable enable
namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

public class CommonFramingSettings : CommonTypeInfoBase
{
	private bool? _useForAllFramingElementsPlate;
	private bool? _useForAllFramingElementsStud;

	public Config.ConfigurationType ConfigType { get; set; }

	public bool UseForAllFramingElements { get; set; }

	public bool UseForAllFramingElementsPlate
	{
		// When unset, the first read copies UseForAllFramingElements into the field and keeps it,
		// so if the general flag is true on that read, the plate flag stays true after the general
		// flag later becomes false.
		get => _useForAllFramingElementsPlate ?? (_useForAllFramingElementsPlate = UseForAllFramingElements).Value;
		set => _useForAllFramingElementsPlate = value;
	}

	public bool UseForAllFramingElementsStud
	{
		get => _useForAllFramingElementsStud ?? (_useForAllFramingElementsStud = UseForAllFramingElements).Value;
		set => _useForAllFramingElementsStud = value;
	}

	public CommonTypeInfoBase HorizontalPlatesTypeInfo { get; set; } = new CommonTypeInfoBase();

	/// <summary>
	/// Read from global state on every access and left out of the XML.
	/// </summary>
	[XmlIgnore]
	public StructuralMaterialType STR_TYPE => GLOBAL_STATE.GetCurrentStructuralMaterialType();

	public bool UseHorizontalFaceForGenericSiding { get; set; } = true;

	public bool FramePanels { get; set; } = true;

	public static CommonFramingSettings GetConfig()
	{
		return new CommonFramingSettings();
	}

	/// <summary>
	/// Sets all three flags explicitly, so the plate and stud flags no longer fall back to the
	/// general flag.
	/// </summary>
	public void TurnOffUseCommonType() => UseForAllFramingElementsPlate = UseForAllFramingElementsStud = UseForAllFramingElements = false;
}

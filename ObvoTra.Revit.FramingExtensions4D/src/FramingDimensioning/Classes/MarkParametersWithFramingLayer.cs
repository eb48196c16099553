/*
 * Extends mark parameters with framing and framing layer values, which are written onto a Revit
 * element before the inherited parameters.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;
using ObvoTra.Revit.FramingExtensions4D.Classes.Mark;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;

namespace ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes
{
	public class MarkParametersWithFramingLayer : MarkParameters
	{
		public string Framing { get; set; }
		/// <summary>
		/// Defaults to an empty string, while Framing starts as null.
		/// </summary>
		public string FramingLayer { get; set; } = "";
		public void Apply(Element element, bool applyFmWoodGrade = false)
		{
			element.SetParameterValue("Framing", Framing);
			element.SetParameterValue("Framing Layer", FramingLayer);
			base.Apply(element, applyFmWoodGrade);
		}
	}
}

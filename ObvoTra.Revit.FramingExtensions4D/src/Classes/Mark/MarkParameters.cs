using Autodesk.Revit.DB;
using ObvoTra.Revit.FramingExtensions4D.Classes.Utils;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>
    /// Mark values that a framing element gets: its mark, and its wood grade when asked for.
    /// </summary>
    public class MarkParameters
    {
        public string Mark { get; set; } = "";
        public string WoodGrade { get; set; } = "";

        public void Apply(Element element, bool applyFmWoodGrade = false)
        {
            element.SetParameterValue("Mark", Mark);
            if (applyFmWoodGrade)
            {
                element.SetParameterValue("FM Wood Grade", WoodGrade);
            }
        }
    }
}

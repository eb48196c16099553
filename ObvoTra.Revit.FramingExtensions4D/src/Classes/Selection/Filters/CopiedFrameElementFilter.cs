/*
 * Lets selection accept only elements that carry stud info, pass the base stud filter, and whose
 * recorded stud UID differs from their own unique id.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
 using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    public class CopiedFrameElementFilter : StudSelectionFilter
    {
        public override bool AllowElement(Element element)
        {
            var studInfo = StudInfo.GetStudInfoFromElement(element);
            // The null check comes first, so StudUid is read only when stud info exists.
            return studInfo != null
                && base.AllowElement(element)
                && (studInfo.StudUid != element.UniqueId);
        }
    }
}

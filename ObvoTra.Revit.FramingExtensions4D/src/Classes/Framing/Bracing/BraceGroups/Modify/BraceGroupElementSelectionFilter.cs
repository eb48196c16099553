/*
 * Restricts a Revit pick to elements that the wrapped filter accepts and that its frame lists in a
 * bracing group segment, matched by the element's unique id. References are never accepted.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.Selection;
using ObvoTra.Revit.FramingExtensions4D.Classes.Services.Search;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify
{
    // Filter chỉ cho phép chọn thanh giằng
    public class BraceGroupElementSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Checked first, so the frame lookup only runs for elements this filter already accepts.
        /// </summary>
        private readonly ISelectionFilter _studFilter;

        public BraceGroupElementSelectionFilter(ISelectionFilter studFilter)
        {
            _studFilter = studFilter;
        }

        public bool AllowElement(Element elem)
        {
            // Any exception from the lookup is swallowed, so that element is rejected.
            if (_studFilter.AllowElement(elem))
            {
                try
                {
                    TotalFrame totalFrameFromStud = ExtractFrameRelatedDataFromElement.GetFrameFromStud(elem, null);
                    // A frame without common wall info is rejected.
                    if (totalFrameFromStud != null && totalFrameFromStud.CommonWallFrameInfo != null)
                    {
                        var braceGroupSegment = totalFrameFromStud.FindBracingGroupSegmentByBeamUid(elem.UniqueId);
                        if (braceGroupSegment != null) return true;
                    }
                }
                catch { }
            }
            return false;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            // Only whole elements can be picked, never faces, edges or points.
            return false;
        }
    }
}

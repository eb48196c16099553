using Autodesk.Revit.DB;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Services.Search
{
    /// <summary>
    /// Finds the framing data an element belongs to.
    /// </summary>
    public static class ExtractFrameRelatedDataFromElement
    {
        /// <summary>
        /// The frame the stud belongs to, read from its host in the document (the stud's own when null); null
        /// when the element is no stud or its host has no frame.
        /// </summary>
        public static TotalFrame GetFrameFromStud(Element stud, Document document)
        {
            StudInfo studInfo = StudInfo.GetStudInfoFromElement(stud);
            if (studInfo == null)
            {
                return null;
            }
            Element host = (document ?? stud.Document).GetElement(studInfo.FrameHostUid);
            return host == null ? null : TotalFrame.GetFromElement(host);
        }
    }
}

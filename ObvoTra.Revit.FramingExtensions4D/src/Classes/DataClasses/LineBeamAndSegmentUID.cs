using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// A frame line with the segment it belongs to, the beam on it and the beam's role.
    /// </summary>
    public class LineBeamAndSegmentUID
    {
        public Line SegmentLine { get; set; }
        public string SegmentUid { get; set; }
        public FamilyInstance SegmentBeam { get; set; }
        public StudType TypeOfStud { get; set; }

        public LineBeamAndSegmentUID(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, StudType typeOfStud = StudType.INVALID)
        {
            SegmentLine = segmentLine;
            SegmentUid = segmentUid;
            SegmentBeam = segmentBeam;
            TypeOfStud = typeOfStud;
        }
    }
}

/*
 * Extends the base segment record (line, UID, beam, stud type) with a gap and an optional join
 * item for the beam, passing the first four constructor arguments to the base.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;

using ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;
using ObvoTra.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    public class ElementToSplitInfo : LineBeamAndSegmentUID
    {
        /// <summary>
        /// Stays null unless the constructor receives an item.
        /// </summary>
        public ItemInJoinVm CustomItemRepresentingBeam { get; set; }
        public double Gap { get; set; }

        /// <summary>
        /// Stud type defaults to StudType.INVALID when omitted.
        /// </summary>
        public ElementToSplitInfo(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, double gap, StudType typeOStud = StudType.INVALID, ItemInJoinVm item = null) : base(segmentLine, segmentUid, segmentBeam, typeOStud)
        {
            CustomItemRepresentingBeam = item;
            Gap = gap;
        }

    }
}

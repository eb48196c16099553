/*
 * Declares a strategy for placing a Revit text note beside a dimension, with every answer keyed by
 * a simplified PositionType.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.WorkshopDrawings.TextNote.TextNotePossition
{
    public interface ITextNotePossitionStrategy
    {
        XYZ GetTextNotePositionOrigin(Dimension dimension, PositionType simplifiedPosition);
        XYZ TextNodeUnderlineStartPossition(Dimension dimension, PositionType simplifiedPosition);
        /// <summary>
        /// Alignment and line direction take no dimension, so they depend only on the position
        /// type.
        /// </summary>
        TextAlignFlags GetTextNoteTextAlignment(PositionType simplifiedPosition);
        XYZ GetTextNoteLineDirection(PositionType simplifiedPosition);
    }
}

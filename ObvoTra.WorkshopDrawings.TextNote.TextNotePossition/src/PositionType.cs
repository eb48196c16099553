namespace ObvoTra.WorkshopDrawings.TextNote.TextNotePossition
{
    /// <summary>
    /// Simplified position of a dimension's text note.
    /// </summary>
    public enum PositionType
    {
        Top,
        Bottom,
        Left,
        Right
    }
}

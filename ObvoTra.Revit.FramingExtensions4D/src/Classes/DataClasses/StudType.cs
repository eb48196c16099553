namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// Role of a framing member in its frame.
    /// </summary>
    public enum StudType
    {
        INVALID,
        HeaderStud,
        KingStud,
        SillStud,
        TrimmerStud,
        TopStud,
        BottomStud,
        VerticalStud,
        NoggingStud,
        TopCrippleStud,
        BottomCripleStud,
        TopTrimmerStud,
        BottomTrimmerStud,
        TopSupportHeaderStud,
        WallEndFEnd,
    }
}

namespace ObvoTra.CutOpening.Structural.GlobalConstants
{
    /// <summary>
    /// The opening families the openings are made of, as the user selected them (full paths of the
    /// library's family files).
    /// </summary>
    public static class Constants
    {
        public static string RectangularOpeningFamilyPath { get; set; }
        public static string RoundOpeningFamilyPath { get; set; }
    }
}

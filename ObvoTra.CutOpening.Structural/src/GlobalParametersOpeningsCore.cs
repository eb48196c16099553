namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// The edition and the files the add-in's start uses.
    /// </summary>
    public static partial class GlobalParametersOpenings
    {
        /// <summary>
        /// This build is the Pro edition: its commands ask for the Pro licence and a chosen configuration.
        /// </summary>
        public static readonly bool IsPro = true;

        public static bool IsFree => !IsPro;

        public static string FileT4RCutOpeningSharedParameters = "CutOpeningSharedParameters.txt";
    }
}

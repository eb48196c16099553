namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// Name of the insert/modify structural openings form.
    /// </summary>
    public static partial class GlobalParametersOpenings
    {
        public static string FormNameInsertModifyStructuralOpenings = "FormInsertModifyStructuralOpenings";
    }
}

namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// Kind of cutting element that an opening is made for, and the kinds of mechanical openings that
    /// duct and pipe settings are kept for.
    /// </summary>
    public enum ElementCategory
    {
        Unknown,
        Undefined,
        RectangularDucts,
        RoundDucts,
        OvalDucts,
        PipesFireProtection,
        PipesPlumbing,
        PipesSanitary,
        PipesHydronic,
        PipesOther,
        CableTrays,
        Conduits,
        Beams,
        MechanicalOpeningRectDuct,
        MechanicalOpeningRoundDuct,
        MechanicalOpeningOvalDuct,
        MechanicalOpeningPipesFireProt,
        MechanicalOpeningPipesPlumbing,
        MechanicalOpeningPipesSanitary,
        MechanicalOpeningPipesHydraulic,
        MechanicalOpeningPipesOther
    }
}

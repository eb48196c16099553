namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    /// <summary>
    /// Kinds of items of an assembly that get dimensions.
    /// </summary>
    public enum DimensionableItemType
    {
        Unknown,
        HostedElements,
        Openings,
        ClosedLoopHoles,
        TotalDimenison,
        CutOpeningByDepth,
        CutOpeningNonStandart,
        HostedMasses,
        HostedSteelElements,
        CutHole,
        Rebar
    }
}

namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// The changes and reasons the analysis of a stored opening tells within its category.
    /// </summary>
    public enum AnalysisSubgroup
    {
        Unprocessed,
        UnsupportedArchitecturalProfile,
        UnsupportedStructuralProfile,
        NoChanges,
        Created,
        Inserted,
        Moved,
        Deleted,
        HoleWidthChanged,
        HoleHeightChanges,
        HeightChanged,
        WidthChanged,
        ThicknessChanged,
        DepthChanged,
        CrossSectionChanged,
        AngleChanged,
        LongAxisAngleChanged,
        ShortAxisAngleChanged,
        MovedAlongLongAxis,
        MovedAlongShortAxis,
        NoLinkualTransformChanges,
        NoTransformChanges,
        SameTransformChanges,
        MovedLinkualTransform,
        MovedPositiveTransform,
        MovedNegativeTransform,
        RotatedClockwise,
        RotatedCounterClockwise,
        RotatedClockwiseDifferentTranform,
        RotatedCounterClockwiseDifferentTranform,
        NotChangedMepCategory,
        ChangedMepCategory
    }
}

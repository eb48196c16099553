/*
 * Lists the named settings a nailing line can be configured by: edge and split offsets, spacings,
 * a device index, stud cases and opening edges.
 */
namespace ObvoTra.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.CncNailing 
{
    /// <summary>
    /// No member sets an explicit value, so each takes its declaration index: FromSideEdge_Nr1 is 0
    /// and OpeningRightEdge is 29.
    /// </summary>
    public enum NailingLineOffsetType
    {
        FromSideEdge_Nr1,
        FromSideEdge_Nr1_Top,
        FromSideEdge_Nr1_Bottom,
        FromSideEdge_Nr1_Vertical,
        FromSideEdge_Nr1_Left,
        FromSideEdge_Nr1_Right,
        FromParallelSplitEdge_Nr2,
        FromSelf_Nr3,
        FromSelfEnd_Nr4,
        FromSelfEnd_Nr4Studs,
        FromSplitingEdge_Nr5,
        MinimalFromSideEdge_Nr6,
        NailingSpacing,
        NailingSpacingInterior,
        NailingSpacingExterior,
        NailingDeviceIndex,
        NailToStuds,
        VerticalCenterNailingbyWidth,
        HorizontalCenterNailingbyLength,
        FromSplitingEdgeVertical_Nr5,
        TopHeaderNailedWithStuds,
        RotatedTopPlateNailedWithStuds,
        NailersFilteringRules,
        StaggerOffsetAtSplit,
        NLEndHorizontalAtSplit_Nr9,
        NLEndVerticalAtSplit_Nr10,
        /// <summary>
        /// Adding new members after these keeps every existing value unchanged, while inserting or
        /// reordering members shifts them.
        /// </summary>
        OpeningBottomEdge,
        OpeningTopEdge,
        OpeningLeftEdge,
        OpeningRightEdge,
    }
}

namespace ObvoTra.CutOpening.Domain.Enums
{
    /// <summary>
    /// How an opening's size is found: by offsets around the cutting element, or by a size that was set.
    /// OffsetOpening is the other name the code uses for Offset.
    /// </summary>
    public enum OpeningSizeType
    {
        Offset,
        OffsetOpening = Offset,
        DefinedSize
    }
}

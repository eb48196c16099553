namespace ObvoTra.SplitExtentions
{
    /// <summary>
    /// How parts are split: the settings the split tab of a part configuration edits.
    /// </summary>
    public class SplitSettings
    {
    }
}

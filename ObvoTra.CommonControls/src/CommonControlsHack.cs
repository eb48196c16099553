namespace ObvoTra.CommonControls
{
    /// <summary>
    /// Created by the add-in before its first window, so that the common controls load early.
    /// </summary>
    public class CommonControlsHack
    {
    }
}

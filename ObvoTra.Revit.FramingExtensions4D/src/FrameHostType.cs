namespace ObvoTra.Revit.FramingExtensions4D
{
    /// <summary>
    /// Host that a frame is made in. The names are also the folders of the hosts' tree images.
    /// </summary>
    public enum FrameHostType
    {
        WallFrame,
        FloorFrame,
        RoofFrame
    }
}

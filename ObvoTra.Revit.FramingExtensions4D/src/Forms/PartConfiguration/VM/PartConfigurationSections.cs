using ObvoTra.SplitExtentions;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Dimensions of the parts made in a layer.
    /// </summary>
    public class PartDimensionSettings
    {
    }

    /// <summary>
    /// How the parts of a layer are laid out and divided.
    /// </summary>
    public class PartLayoutSettings
    {
    }

    /// <summary>
    /// How the parts of a layer are marked.
    /// </summary>
    public class PartMarkSettings
    {
    }

    /// <summary>
    /// How the parts of a layer are cut around openings.
    /// </summary>
    public class PartOpeningSettings
    {
    }

    /// <summary>
    /// How the parts of a layer meet at a connection (a corner, a T or a wall end).
    /// </summary>
    public class PartConnectionSettings
    {
    }

    /// <summary>
    /// Where the parts of a layer are nailed by the CNC machine.
    /// </summary>
    public class CncNailingSettings
    {
    }

    /// <summary>
    /// How the parts of a layer are split.
    /// </summary>
    public class PartSplitSettings
    {
        public SplitSettings SplitS { get; set; }
    }

    /// <summary>
    /// The parts' connection at the outer and at the inner corner of an L or V connection.
    /// </summary>
    public class PartCornerConnectionSettings
    {
        public PartConnectionSettings OuterCorner { get; set; } = new PartConnectionSettings();
        public PartConnectionSettings InnerCorner { get; set; } = new PartConnectionSettings();
    }

    /// <summary>
    /// The parts' connection at a joined wall end, at a free start and at a free end.
    /// </summary>
    public class PartFreeEndConnectionSettings
    {
        public PartConnectionSettings StartEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();
        public PartConnectionSettings FreeEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();
        public PartConnectionSettings FreeEndEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();
    }
}

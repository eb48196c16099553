using System.Collections.Generic;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// The sheathing trimming configurations of a CNC export, one tab each.
    /// </summary>
    public class SheathingTrimmingConfiguration
    {
        public List<SheetingTrimmingConfig> ConfigItems { get; set; } = new List<SheetingTrimmingConfig>();
    }

    /// <summary>
    /// One sheathing trimming configuration: its id and the sheathing layers it applies to.
    /// </summary>
    public class SheetingTrimmingConfig
    {
        public string Uid { get; set; } = System.Guid.NewGuid().ToString();

        public UtilizedLayers ValidForLayers { get; set; } = new UtilizedLayers();
    }

    /// <summary>
    /// The sheathing layers a setting applies to.
    /// </summary>
    public class UtilizedLayers
    {
        public bool InnerSheathing { get; set; } = true;
        public bool OuterSheathing { get; set; }

        /// <summary>
        /// Applies to the layers it did not apply to, and not to the others.
        /// </summary>
        public void InverseUtilizedLayers()
        {
            InnerSheathing = !InnerSheathing;
            OuterSheathing = !OuterSheathing;
        }
    }
}

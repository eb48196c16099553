using System.Xml.Serialization;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A section of a sheathing configuration; InitDisplayAttributes gives the parts that a file left out
    /// their defaults before its pages show it.
    /// </summary>
    public abstract class SheathingSettingsSection
    {
        /// <summary>
        /// Whether the section's pages show a V connection (else an L connection or no connection).
        /// </summary>
        [XmlIgnore]
        public bool IsVConnection { get; private set; }

        public void InitDisplayAttributes(bool isVConnection = false)
        {
            IsVConnection = isVConnection;
            FillMissing();
        }

        protected virtual void FillMissing()
        {
        }
    }

    /// <summary>
    /// Settings of one sheathing layer (inner or outer) for a page.
    /// </summary>
    public class SheathingLayerSettings
    {
    }

    /// <summary>
    /// Dimensions of the sheathing boards.
    /// </summary>
    public class SheathingDimensionSettings : SheathingSettingsSection
    {
    }

    /// <summary>
    /// Settings of a page for the inner and the outer sheathing (layout, marks, opening offsets).
    /// </summary>
    public class SheathingInnerOuterSettings : SheathingSettingsSection
    {
        public SheathingLayerSettings InnerSheathing { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings OuterSheathing { get; set; } = new SheathingLayerSettings();

        protected override void FillMissing()
        {
            InnerSheathing ??= new SheathingLayerSettings();
            OuterSheathing ??= new SheathingLayerSettings();
        }
    }

    /// <summary>
    /// The sheathing's connection at the outer and inner corner of an L or V connection, for each layer.
    /// </summary>
    public class SheathingCornerConnectionSettings : SheathingSettingsSection
    {
        public SheathingLayerSettings OuterCornerInnerSheatingSettings { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings OuterCornerOuterSheatingSettings { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings InnerCornerOuterSheatingSettings { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings InnerCornerInnerSheatingSettings { get; set; } = new SheathingLayerSettings();

        protected override void FillMissing()
        {
            OuterCornerInnerSheatingSettings ??= new SheathingLayerSettings();
            OuterCornerOuterSheatingSettings ??= new SheathingLayerSettings();
            InnerCornerOuterSheatingSettings ??= new SheathingLayerSettings();
            InnerCornerInnerSheatingSettings ??= new SheathingLayerSettings();
        }
    }

    /// <summary>
    /// The sheathing's connection at a T connection.
    /// </summary>
    public class SheathingTConnectionSettings : SheathingSettingsSection
    {
        public SheathingLayerSettings Settings { get; set; } = new SheathingLayerSettings();

        protected override void FillMissing()
        {
            Settings ??= new SheathingLayerSettings();
        }
    }

    /// <summary>
    /// The sheathing's connection at a joined wall end (per layer), at a free start and at a free end.
    /// </summary>
    public class SheathingFreeEndConnectionSettings : SheathingSettingsSection
    {
        public SheathingLayerSettings StartEndConnectionInnerSheatingSettings { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings StartEndConnectionOuterSheatingSettings { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings FreeEndConnectionSheatingSettings { get; set; } = new SheathingLayerSettings();
        public SheathingLayerSettings FreeEndEndConnectionSheatingSettings { get; set; } = new SheathingLayerSettings();

        protected override void FillMissing()
        {
            StartEndConnectionInnerSheatingSettings ??= new SheathingLayerSettings();
            StartEndConnectionOuterSheatingSettings ??= new SheathingLayerSettings();
            FreeEndConnectionSheatingSettings ??= new SheathingLayerSettings();
            FreeEndEndConnectionSheatingSettings ??= new SheathingLayerSettings();
        }
    }
}

namespace ObvoTra.Revit.FramingExtensions4D.FrameHost.HostObjAttributes
{
    /// <summary>
    /// Names a host type (wall, floor or roof type) by its name and UniqueId.
    /// </summary>
    public class HostObjAttributesInfoBase
    {
        public string Name { get; set; }
        public string UniqueId { get; set; }

        public HostObjAttributesInfoBase()
        {
        }

        public HostObjAttributesInfoBase(Autodesk.Revit.DB.HostObjAttributes hostType)
        {
            Name = hostType.Name;
            UniqueId = hostType.UniqueId;
        }
    }
}

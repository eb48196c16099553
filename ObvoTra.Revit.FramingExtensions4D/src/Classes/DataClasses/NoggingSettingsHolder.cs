using System.Xml.Serialization;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// Holds the nogging settings chosen for a frame, whichever kind they are.
    /// </summary>
    public class NoggingSettingsHolder
    {
        [XmlElement(typeof(VerticalFreeNogingInfo))]
        public object Settings { get; set; }
    }
}

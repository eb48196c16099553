using System.IO;
using System.Xml.Serialization;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Utils
{
    public static class ObjectCopier
    {
        /// <summary>
        /// A deep copy through XML: only what XmlSerializer writes is copied. Null gives null.
        /// </summary>
        public static T CloneXML<T>(T source) where T : class
        {
            if (source == null)
            {
                return null;
            }
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}

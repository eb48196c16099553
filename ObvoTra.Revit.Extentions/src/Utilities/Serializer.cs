using System.IO;
using System.Xml.Serialization;

namespace ObvoTra.Revit.Extentions.Utilities
{
    public static class Serializer
    {
        /// <summary>
        /// The object written as XML text.
        /// </summary>
        public static string SerializeXml(object item)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(item.GetType()).Serialize(writer, item);
                return writer.ToString();
            }
        }
    }
}

using System;
using System.IO;
using System.Xml.Serialization;

namespace ObvoTra.Utilities.SerializationUtils
{
    public static class Serializer
    {
        /// <summary>
        /// Reads an object of the type from XML text; with throwOnError false, text that does not read gives null.
        /// </summary>
        public static object DeserializeXml(string xml, Type type, bool throwOnError)
        {
            try
            {
                using (var reader = new StringReader(xml))
                {
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
            catch when (!throwOnError)
            {
                return null;
            }
        }
    }
}

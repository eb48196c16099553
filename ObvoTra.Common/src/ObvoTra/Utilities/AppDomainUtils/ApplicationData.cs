using System;
using System.IO;
using System.Xml.Serialization;

namespace ObvoTra.Utilities.AppDomainUtils
{
    /// <summary>
    /// The suite's data folder under the user's application data, and XML files read and written there.
    /// </summary>
    public static class ApplicationData
    {
        public static string GetApplicationDataAndToolFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ObvoTra");
        }

        /// <summary>
        /// Writes the object as XML to the full path.
        /// </summary>
        public static void SerializeXmlWithPath(object item, string fullPath)
        {
            using (var stream = File.Create(fullPath))
            {
                new XmlSerializer(item.GetType()).Serialize(stream, item);
            }
        }

        /// <summary>
        /// Reads an object of the type from the XML file at the full path; with throwOnError false, a
        /// missing or unreadable file gives null.
        /// </summary>
        public static object DeserializeXmlFromPath(Type type, string fullPath, bool throwOnError)
        {
            try
            {
                using (var stream = File.OpenRead(fullPath))
                {
                    return new XmlSerializer(type).Deserialize(stream);
                }
            }
            catch when (!throwOnError)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads an object of the type from the named XML file in the data folder; null when there is no such file.
        /// </summary>
        public static object DeserializeXml(Type type, string fileName)
        {
            string fullPath = Path.Combine(GetApplicationDataAndToolFolder(), fileName);
            return File.Exists(fullPath) ? DeserializeXmlFromPath(type, fullPath, true) : null;
        }
    }
}

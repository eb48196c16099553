using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using ObvoTra.Utilities.SerializationUtils;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// Keeps framing data on an element: the object as XML text in one field of an extensible storage schema.
    /// </summary>
    internal static class FramingDataStorage
    {
        const string _fieldName = "Data";

        public static string ToXml<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static void Write<T>(Element element, Guid schemaGuid, string schemaName, T value)
        {
            Schema schema = Schema.Lookup(schemaGuid);
            if (schema == null)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(schemaGuid);
                schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                schemaBuilder.SetSchemaName(schemaName);
                schemaBuilder.AddSimpleField(_fieldName, typeof(string));
                schema = schemaBuilder.Finish();
            }
            Entity entity = new Entity(schema);
            entity.Set(_fieldName, ToXml(value));
            element.SetEntity(entity);
        }

        /// <summary>
        /// The object kept on the element, or null when the element has none.
        /// </summary>
        public static T Read<T>(Element element, Guid schemaGuid) where T : class
        {
            Schema schema = Schema.Lookup(schemaGuid);
            if (schema == null)
            {
                return null;
            }
            Entity entity = element.GetEntity(schema);
            string xml = entity.IsValid() ? entity.Get<string>(_fieldName) : null;
            return string.IsNullOrEmpty(xml) ? null : Serializer.DeserializeXml(xml, typeof(T), false) as T;
        }
    }
}

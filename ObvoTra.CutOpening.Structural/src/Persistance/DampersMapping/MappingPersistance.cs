using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace ObvoTra.CutOpening.Structural.Persistance.DampersMapping
{
    /// <summary>
    /// The damper mapping stored in the Revit document (on its project information, in extensible storage).
    /// </summary>
    public static class MappingPersistance
    {
        private static readonly Guid SchemaGuid = new Guid("C3E1A9D4-7B62-4F85-A0D3-2E9B6F17C845");
        private const string FieldName = "DampersMapping";

        /// <summary>
        /// The mapping stored in the document; null when none is stored.
        /// </summary>
        public static MappingConfiguration ReadDampertMappingInfoForDocument(Document doc)
        {
            var schema = Schema.Lookup(SchemaGuid);
            var entity = schema == null ? null : doc.ProjectInformation.GetEntity(schema);
            string xml = entity != null && entity.IsValid() ? entity.Get<string>(FieldName) : null;
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            using (var reader = new StringReader(xml))
            {
                return (MappingConfiguration)new XmlSerializer(typeof(MappingConfiguration)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Stores the mapping in the document in place of the one stored before; call it inside a transaction.
        /// </summary>
        public static void SaveDampertMappingInfoForDocument(Document doc, MappingConfiguration mapping)
        {
            var schema = Schema.Lookup(SchemaGuid);
            if (schema == null)
            {
                var builder = new SchemaBuilder(SchemaGuid);
                builder.SetSchemaName("ObvoTraDampersMapping");
                builder.AddSimpleField(FieldName, typeof(string));
                schema = builder.Finish();
            }
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(MappingConfiguration)).Serialize(writer, mapping);
                var entity = new Entity(schema);
                entity.Set(FieldName, writer.ToString());
                doc.ProjectInformation.SetEntity(entity);
            }
        }
    }
}

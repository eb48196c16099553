using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural.Models.Collections
{
    /// <summary>
    /// The pairs of openings as one XML document: the file the reader saves and insert/modify reads, and
    /// the pairs stored in the Revit document (on its project information, in extensible storage).
    /// </summary>
    public class ElementPairCollection
    {
        private static readonly Guid SchemaGuid = new Guid("5A0C7B52-31E4-4F0A-9C5D-6B2E8F1D3A47");
        private const string FieldName = "ElementPairs";

        public ElementPairCollection()
        {
        }

        public ElementPairCollection(List<ElementPair> elementPairs)
        {
            ElementPairs = elementPairs;
        }

        public List<ElementPair> ElementPairs { get; set; } = new List<ElementPair>();

        /// <summary>
        /// The pairs stored in the document, without their elements resolved; empty when none are stored.
        /// </summary>
        public static List<ElementPair> ExtractExistingPairsFromDocument(DocumentContainer docH)
        {
            return ExtractExistingPairsFromDocument(docH.CurrentProjectDocument);
        }

        private static List<ElementPair> ExtractExistingPairsFromDocument(Document doc)
        {
            return ExtractStoredPairs(doc, SchemaGuid, FieldName);
        }

        /// <summary>
        /// Stores the pairs in the document in place of the ones stored before.
        /// </summary>
        public static void SavePairs(Document doc, List<ElementPair> pairs)
        {
            StorePairs(doc, pairs, SchemaGuid, "ObvoTraElementPairs", FieldName);
        }

        /// <summary>
        /// The pairs stored as XML in the field of the schema on the document's project information.
        /// </summary>
        internal static List<ElementPair> ExtractStoredPairs(Document doc, Guid schemaGuid, string fieldName)
        {
            var schema = Schema.Lookup(schemaGuid);
            var entity = schema == null ? null : doc.ProjectInformation.GetEntity(schema);
            string xml = entity != null && entity.IsValid() ? entity.Get<string>(fieldName) : null;
            if (string.IsNullOrEmpty(xml))
            {
                return new List<ElementPair>();
            }
            using (var reader = new StringReader(xml))
            {
                return ((ElementPairCollection)new XmlSerializer(typeof(ElementPairCollection)).Deserialize(reader)).ElementPairs;
            }
        }

        internal static void StorePairs(Document doc, List<ElementPair> pairs, Guid schemaGuid, string schemaName, string fieldName)
        {
            var schema = Schema.Lookup(schemaGuid);
            if (schema == null)
            {
                var builder = new SchemaBuilder(schemaGuid);
                builder.SetSchemaName(schemaName);
                builder.AddSimpleField(fieldName, typeof(string));
                schema = builder.Finish();
            }
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(ElementPairCollection)).Serialize(writer, new ElementPairCollection(pairs));
                var entity = new Entity(schema);
                entity.Set(fieldName, writer.ToString());
                doc.ProjectInformation.SetEntity(entity);
            }
        }

        /// <summary>
        /// Stores the pairs in the document merged into the ones stored before (see ElementPairUtils.MergePairs).
        /// </summary>
        public static void SaveElementPairsWithUpdateExisting(Document doc, List<ElementPair> pairs)
        {
            var stored = ExtractExistingPairsFromDocument(doc);
            SavePairs(doc, ElementPairUtils.MergePairs(stored, pairs));
        }

        /// <summary>
        /// Erases the stored pairs, so that a later extract gives none.
        /// </summary>
        public static void DeleteElementPairsData(Document doc)
        {
            DeleteStoredPairs(doc, SchemaGuid);
        }

        internal static void DeleteStoredPairs(Document doc, Guid schemaGuid)
        {
            var schema = Schema.Lookup(schemaGuid);
            if (schema != null)
            {
                doc.ProjectInformation.DeleteEntity(schema);
            }
        }
    }
}

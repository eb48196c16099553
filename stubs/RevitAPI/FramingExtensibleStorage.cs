// Stand-in for the Revit API (Autodesk.Revit.DB.ExtensibleStorage): Revit is a host program that cannot be
// had here. Schemas are registered in memory for the session; entities are kept per element in memory.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel
    {
        Public,
        Vendor,
        Application
    }

    public partial class Field
    {
        internal Field(string name, Type keyType, Type valueType)
        {
            FieldName = name;
            KeyType = keyType;
            ValueType = valueType;
        }

        public string FieldName { get; }
        public Type KeyType { get; }
        public Type ValueType { get; }
    }

    public partial class FieldBuilder
    {
        internal FieldBuilder(Field field)
        {
            Field = field;
        }

        internal Field Field { get; }

        public FieldBuilder SetDocumentation(string documentation) => this;
    }

    public partial class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registered = new Dictionary<Guid, Schema>();
        private readonly Dictionary<string, Field> _fields = new Dictionary<string, Field>();

        internal Schema(SchemaBuilder builder)
        {
            GUID = builder.Guid;
            SchemaName = builder.SchemaName;
            foreach (var field in builder.Fields)
            {
                _fields[field.FieldName] = field;
            }
        }

        public Guid GUID { get; }
        public string SchemaName { get; }

        public Field GetField(string fieldName) => _fields.TryGetValue(fieldName, out var field) ? field : null;

        /// <summary>The schema registered in this session under the guid, or null.</summary>
        public static Schema Lookup(Guid guid)
        {
            lock (Registered)
            {
                return Registered.TryGetValue(guid, out var schema) ? schema : null;
            }
        }

        internal static Schema Register(SchemaBuilder builder)
        {
            lock (Registered)
            {
                if (Registered.ContainsKey(builder.Guid))
                {
                    throw new InvalidOperationException("A schema with this guid already exists.");
                }
                var schema = new Schema(builder);
                Registered[schema.GUID] = schema;
                return schema;
            }
        }
    }

    public partial class SchemaBuilder
    {
        internal readonly List<Field> Fields = new List<Field>();

        public SchemaBuilder(Guid guid)
        {
            Guid = guid;
        }

        internal Guid Guid { get; }
        internal string SchemaName { get; private set; }

        public SchemaBuilder SetReadAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetVendorId(string vendorId) => this;
        public SchemaBuilder SetSchemaName(string name) { SchemaName = name; return this; }
        public SchemaBuilder SetDocumentation(string documentation) => this;

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) => AddField(new Field(fieldName, null, fieldType));

        public FieldBuilder AddMapField(string fieldName, Type keyType, Type valueType) => AddField(new Field(fieldName, keyType, valueType));

        private FieldBuilder AddField(Field field)
        {
            Fields.Add(field);
            return new FieldBuilder(field);
        }

        /// <summary>Registers the schema so that <see cref="Schema.Lookup"/> finds it.</summary>
        public Schema Finish() => Schema.Register(this);
    }

    public partial class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Entity()
        {
        }

        public Entity(Schema schema)
        {
            Schema = schema;
        }

        public Schema Schema { get; }

        public bool IsValid() => Schema != null;

        public void Set<T>(string fieldName, T value)
        {
            if (Schema?.GetField(fieldName) == null)
            {
                throw new ArgumentException("The schema has no field " + fieldName + ".");
            }
            _values[fieldName] = value;
        }

        public T Get<T>(string fieldName) => _values.TryGetValue(fieldName, out var value) ? (T)value : default(T);
    }
}

namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.DB.ExtensibleStorage;

    public partial class Element
    {
        private readonly Dictionary<Guid, Entity> _entities = new Dictionary<Guid, Entity>();

        public void SetEntity(Entity entity) => _entities[entity.Schema.GUID] = entity;

        /// <summary>The element's entity of the schema; an invalid entity when it has none.</summary>
        public Entity GetEntity(Schema schema) => _entities.TryGetValue(schema.GUID, out var entity) ? entity : new Entity();
    }
}

// Stand-in for the Revit API (Autodesk.Revit.UI Idling event and selection, Autodesk.Revit.DB.ExtensibleStorage
// and the project information element): Revit is a host program that cannot be had here. The host's part
// raises Idling and sets the selection; extensible storage keeps entities per element in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public event EventHandler<IdlingEventArgs> Idling;

        /// <summary>The host's part: Revit raises Idling with the application as sender when it has nothing to do.</summary>
        public void RaiseIdling() => Idling?.Invoke(this, new IdlingEventArgs());
    }

    public partial class UIDocument
    {
        private Autodesk.Revit.UI.Selection.Selection _selection;

        public Autodesk.Revit.UI.Selection.Selection Selection => _selection ?? (_selection = new Autodesk.Revit.UI.Selection.Selection());
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The ids of the elements selected in the document's window.</summary>
    public partial class Selection
    {
        private List<ElementId> _ids = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(_ids);

        public void SetElementIds(ICollection<ElementId> ids) => _ids = new List<ElementId>(ids);
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class IdlingEventArgs : EventArgs
    {
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>A data layout known by its GUID; one per GUID in the session.</summary>
    public partial class Schema
    {
        private static readonly Dictionary<Guid, Schema> _schemas = new Dictionary<Guid, Schema>();

        internal Schema(Guid guid, string name)
        {
            GUID = guid;
            SchemaName = name;
        }

        public Guid GUID { get; }
        public string SchemaName { get; }

        public static Schema Lookup(Guid guid) => _schemas.TryGetValue(guid, out var schema) ? schema : null;

        internal static Schema Register(Schema schema) => _schemas[schema.GUID] = schema;
    }

    public partial class SchemaBuilder
    {
        private readonly Guid _guid;
        private string _name;

        public SchemaBuilder(Guid guid)
        {
            _guid = guid;
        }

        public SchemaBuilder SetSchemaName(string name)
        {
            _name = name;
            return this;
        }

        public void AddSimpleField(string fieldName, Type fieldType)
        {
        }

        public Schema Finish() => Schema.Register(new Schema(_guid, _name));
    }

    /// <summary>Field values of one schema stored on an element.</summary>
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

        public void Set<T>(string fieldName, T value) => _values[fieldName] = value;

        public T Get<T>(string fieldName) => _values.TryGetValue(fieldName, out var value) ? (T)value : default(T);
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private readonly Dictionary<Guid, Entity> _entities = new Dictionary<Guid, Entity>();

        /// <summary>The entity of the schema stored on the element, or an invalid one.</summary>
        public Entity GetEntity(Schema schema) => _entities.TryGetValue(schema.GUID, out var entity) ? entity : new Entity();

        public void SetEntity(Entity entity) => _entities[entity.Schema.GUID] = entity;

        public bool DeleteEntity(Schema schema) => _entities.Remove(schema.GUID);
    }

    public partial class ProjectInfo : Element
    {
    }

    public partial class Document
    {
        private ProjectInfo _projectInformation;

        public ProjectInfo ProjectInformation => _projectInformation ?? (_projectInformation = AddElement(new ProjectInfo()));
    }
}

namespace Autodesk.Revit.UI
{
    /// <summary>How an external command ended.</summary>
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }
}

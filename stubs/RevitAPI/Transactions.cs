// Stand-in for the Revit API (transactions, transaction groups, failure handling options and element
// deletion): Revit is a host program that cannot be had here. A transaction or group records the document's
// elements and their state when it starts; rolling it back restores them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
        Pending,
        Error,
        Proceed
    }

    /// <summary>Handles the failures a transaction raises when it ends.</summary>
    public interface IFailuresPreprocessor
    {
    }

    public partial class FailureHandlingOptions
    {
        internal IFailuresPreprocessor FailuresPreprocessor { get; private set; }
        internal bool ClearAfterRollback { get; private set; }

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor)
        {
            FailuresPreprocessor = preprocessor;
            return this;
        }

        public FailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback)
        {
            ClearAfterRollback = clearAfterRollback;
            return this;
        }
    }

    /// <summary>Base of transactions and groups: started once, then committed or rolled back.</summary>
    public abstract class TransactionBase : IDisposable
    {
        private readonly Document _document;
        private DocumentState _state;

        protected TransactionBase(Document document)
        {
            _document = document;
        }

        public string Name { get; private set; }

        public TransactionStatus GetStatus() => Status;

        protected TransactionStatus Status { get; set; } = TransactionStatus.Uninitialized;

        public TransactionStatus Start(string name)
        {
            if (Status != TransactionStatus.Uninitialized)
            {
                throw new InvalidOperationException("The transaction has already been started.");
            }
            Name = name;
            _state = new DocumentState(_document);
            return Status = TransactionStatus.Started;
        }

        public void SetName(string name) => Name = name;

        public TransactionStatus Commit()
        {
            EnsureStarted();
            return Status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            EnsureStarted();
            _state.Restore();
            return Status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (Status == TransactionStatus.Started)
            {
                RollBack();
            }
        }

        private void EnsureStarted()
        {
            if (Status != TransactionStatus.Started)
            {
                throw new InvalidOperationException("The transaction has not been started.");
            }
        }
    }

    public partial class Transaction : TransactionBase
    {
        private FailureHandlingOptions _failureHandlingOptions = new FailureHandlingOptions();

        public Transaction(Document document) : base(document)
        {
        }

        public Transaction(Document document, string name) : base(document)
        {
            SetName(name);
        }

        public TransactionStatus Start() => Start(Name);

        public FailureHandlingOptions GetFailureHandlingOptions() => _failureHandlingOptions;

        public void SetFailureHandlingOptions(FailureHandlingOptions options) => _failureHandlingOptions = options;
    }

    public partial class TransactionGroup : TransactionBase
    {
        public TransactionGroup(Document document) : base(document)
        {
        }

        /// <summary>Keeps what the group's transactions did, as one step.</summary>
        public TransactionStatus Assimilate() => Commit();
    }

    public partial class Document
    {
        internal Dictionary<long, Element> ElementsById => _elements;

        /// <summary>Deletes the element; gives the ids deleted, empty when there is no such element.</summary>
        public ICollection<ElementId> Delete(ElementId id) => _elements.Remove(id.Value) ? new List<ElementId> { id } : new List<ElementId>();

        public ICollection<ElementId> Delete(ICollection<ElementId> ids) => ids.SelectMany(Delete).ToList();
    }

    /// <summary>
    /// The document's elements and the values of their fields, with the dictionaries, lists and stand-in
    /// objects (parameters, entities, locations) they hold, so that a rollback puts them back.
    /// </summary>
    internal class DocumentState
    {
        private readonly Document _document;
        private readonly Dictionary<long, Element> _elements;
        private readonly Dictionary<object, Action> _restores = new Dictionary<object, Action>(ReferenceComparer.Instance);

        public DocumentState(Document document)
        {
            _document = document;
            _elements = new Dictionary<long, Element>(document.ElementsById);
            foreach (Element element in _elements.Values)
            {
                Record(element);
            }
        }

        public void Restore()
        {
            _document.ElementsById.Clear();
            foreach (var pair in _elements)
            {
                _document.ElementsById[pair.Key] = pair.Value;
            }
            foreach (Action restore in _restores.Values)
            {
                restore();
            }
        }

        private void Record(object item)
        {
            if (item == null || _restores.ContainsKey(item))
            {
                return;
            }
            if (item is IDictionary dictionary)
            {
                var entries = new List<DictionaryEntry>();
                for (IDictionaryEnumerator entry = dictionary.GetEnumerator(); entry.MoveNext();)
                {
                    entries.Add(entry.Entry);
                }
                _restores[item] = () =>
                {
                    dictionary.Clear();
                    entries.ForEach(entry => dictionary[entry.Key] = entry.Value);
                };
                entries.ForEach(entry => RecordValue(entry.Value));
            }
            else if (item is IList list)
            {
                var items = list.Cast<object>().ToList();
                _restores[item] = () =>
                {
                    if (list.IsFixedSize)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            list[i] = items[i];
                        }
                        return;
                    }
                    list.Clear();
                    items.ForEach(x => list.Add(x));
                };
                items.ForEach(RecordValue);
            }
            else
            {
                var fields = new List<KeyValuePair<FieldInfo, object>>();
                for (Type type = item.GetType(); type != null && type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        fields.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(item)));
                    }
                }
                _restores[item] = () => fields.ForEach(x => x.Key.SetValue(item, x.Value));
                fields.ForEach(x => RecordValue(x.Value));
            }
        }

        /// <summary>Elements and the document are recorded on their own; other stand-in objects and collections with their owner.</summary>
        private void RecordValue(object value)
        {
            if ((value is IDictionary dictionary && !dictionary.IsReadOnly) || (value is IList list && !list.IsFixedSize && !list.IsReadOnly)
                || (value != null && !(value is Element) && !(value is Document) && !(value is Delegate) && value.GetType().Namespace?.StartsWith("Autodesk.Revit") == true))
            {
                Record(value);
            }
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}

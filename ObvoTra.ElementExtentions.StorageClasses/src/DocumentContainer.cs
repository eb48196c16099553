using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ObvoTra.ElementExtentions
{
    /// <summary>
    /// The Revit application with its active document, handed to the add-in's windows and services.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIApplication uiApp)
        {
            UiApp = uiApp;
        }

        /// <summary>
        /// The two flags are taken as the callers give them; the container works on the active document either way.
        /// </summary>
        public DocumentContainer(UIApplication uiApp, bool useLinkedDocuments, bool useActiveDocument) : this(uiApp)
        {
        }

        public UIApplication UiApp { get; }

        public UIDocument UiDoc => UiApp.ActiveUIDocument;

        public UIDocument ActiveUiDocument => UiApp.ActiveUIDocument;

        public Document Doc => UiDoc.Document;

        public Document CurrentProjectDocument => UiDoc.Document;
    
        private TransactionGroup _transactionGroup;
        private Transaction _transaction;

        /// <summary>
        /// Starts a group that the transactions started next belong to, until CommitTransactionGroup.
        /// </summary>
        public void StartTransactionGroup(string name)
        {
            _transactionGroup = new TransactionGroup(CurrentProjectDocument);
            _transactionGroup.Start(name);
        }

        /// <summary>
        /// Keeps what the group's transactions did as one undo step, or with rollBack undoes all of it.
        /// Nothing when no group is open.
        /// </summary>
        public void CommitTransactionGroup(bool rollBack)
        {
            if (_transactionGroup != null && _transactionGroup.GetStatus() == TransactionStatus.Started)
            {
                if (rollBack)
                {
                    _transactionGroup.RollBack();
                }
                else
                {
                    _transactionGroup.Assimilate();
                }
            }
            _transactionGroup = null;
        }

        public void StartTransaction(string name)
        {
            StartTransaction(name, null);
        }

        /// <summary>
        /// Starts a transaction whose failures the preprocessor handles.
        /// </summary>
        public void StartTransaction(string name, IFailuresPreprocessor preprocessor)
        {
            _transaction = new Transaction(CurrentProjectDocument);
            if (preprocessor != null)
            {
                _transaction.SetFailureHandlingOptions(_transaction.GetFailureHandlingOptions().SetFailuresPreprocessor(preprocessor));
            }
            _transaction.Start(name);
        }

        /// <summary>
        /// Commits the open transaction, regenerating the document first; with rollBack undoes it instead.
        /// Nothing when no transaction is open.
        /// </summary>
        public void CommitTransaction(bool rollBack = false, bool regenerate = true)
        {
            if (_transaction != null && _transaction.GetStatus() == TransactionStatus.Started)
            {
                if (rollBack)
                {
                    _transaction.RollBack();
                }
                else
                {
                    if (regenerate)
                    {
                        CurrentProjectDocument.Regenerate();
                    }
                    _transaction.Commit();
                }
            }
            _transaction = null;
        }

        public void RegenerateWithRefreshActiveView()
        {
            CurrentProjectDocument.Regenerate();
        }

        /// <summary>
        /// True for an element of another (linked) document.
        /// </summary>
        public bool IsElementLinked(Element element)
        {
            return element.Document != CurrentProjectDocument;
        }
    }
}

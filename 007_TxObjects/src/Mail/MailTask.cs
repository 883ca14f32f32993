/*
 * Runs a batch of email sends as a Task that also tracks progress and writes a history record.
 * Each constructor passes the work to the base Task and then inserts a row into the enhist table
 * to obtain a log number. It registers the task in a shared static dictionary keyed by its Task Id
 * and attaches a continuation. Once the task ends in any state, that continuation removes the
 * entry and stamps the end time on the row. Callers report progress through EmailsProcessed and
 * EmailSent while the work runs.
 */
using TxObjects.EmailNotification;

namespace TxObjects.Mail
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MelveZo;
    using MelveZo.ErrorLogging;

    public class MailTask : Task
    {
        private readonly DocumentType _documentType;
        private readonly int _logNumber;
        private readonly int _totalEmails;
        /// <summary>
        /// Each MailTask builds its own Database instance from the static User connection settings
        /// and uses it for both the opening insert and the closing update.
        /// </summary>
        private readonly Database _companyDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
        private int _emailsProcessed;
        private int _emailsSent;
        private int _progress;
        private readonly object _processingLock = new object();
        /// <summary>
        /// Static and shared by every MailTask in the process. Entries are added during
        /// construction and removed only by the completion continuation, so a task that is never
        /// started stays listed.
        /// </summary>
        private static readonly MailTaskDictionary _mailTasks = new MailTaskDictionary();

        #region Constructors

        /// <summary>
        /// These constructors mirror the base Task overloads and then call InitializeMailTask, so
        /// every instance writes to the database and the shared dictionary before its constructor
        /// returns.
        /// </summary>
        public MailTask(Action action, int totalEmails, DocumentType documentType)
            : base(action)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action action, CancellationToken cancellationToken, int totalEmails, DocumentType documentType)
            : base(action, cancellationToken)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action action, TaskCreationOptions creationOptions, int totalEmails, DocumentType documentType)
            : base(action, creationOptions)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action action, CancellationToken cancellationToken, TaskCreationOptions creationOptions,
            int totalEmails, DocumentType documentType)
            : base(action, cancellationToken, creationOptions)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action<object> action, object state, int totalEmails, DocumentType documentType)
            : base(action, state)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action<object> action, object state, CancellationToken cancellationToken, int totalEmails, DocumentType documentType)
            : base(action, state, cancellationToken)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action<object> action, object state, TaskCreationOptions creationOptions, int totalEmails, DocumentType documentType)
            : base(action, state, creationOptions)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        public MailTask(Action<object> action, object state, CancellationToken cancellationToken,
            TaskCreationOptions creationOptions, int totalEmails, DocumentType documentType)
            : base(action, state, cancellationToken, creationOptions)
        {
            InitializeMailTask(totalEmails, documentType, out _documentType, out _logNumber, out _totalEmails);
        }

        #endregion

        #region Public Properties

        public DocumentType DocumentType
        {
            get { return _documentType; }
        }

        public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, MailTask>> MailTasks
        {
            // Enumerates the live concurrent dictionary; it can be iterated while tasks are added
            // or removed, but the items seen may reflect changes made during iteration.
            get { return _mailTasks.AsEnumerable(); }
        }

        public int EmailsProcessed
        {
            get
            {
                return _emailsProcessed;
            }
            set
            {
                lock (_processingLock)
                {
                    var previousProgress = _progress;

                    _emailsProcessed = value;
                    // Integer percentage rounded down: with 3 total emails, setting 1 gives 33 and
                    // setting 2 gives 66. The event fires only when this whole number changes, so
                    // with 300 emails it fires once per 3 processed.
                    _progress = ((_emailsProcessed)*100)/_totalEmails;

                    // ProgressChanged handlers run inside the lock on the caller's thread, so a
                    // slow handler delays other threads setting EmailsProcessed.
                    if (previousProgress != _progress) OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(_progress, null));
                }
            }
        }

        public int EmailsSent
        {
            // Counted apart from EmailsProcessed and without the lock, through Interlocked in
            // EmailSent; it does not affect Progress.
            get { return _emailsSent; }
        }

        public int Progress
        {
            get { return _progress; }
        }

        public int LogNumber
        {
            get { return _logNumber; }
        }

        #endregion

        #region Private Methods

        private void InitializeMailTask(int totalEmails, DocumentType documentType, out DocumentType pDocumentType, out int logNumber, out int pTotalEmails)
        {
            pDocumentType = documentType;
            pTotalEmails = totalEmails;

            // Inserts the start record and reads back its identity as the log number. String
            // values pass through SqlQuote, and this runs before the task is registered.
            logNumber = Convert.ToInt32(_companyDB.ExecuteScalar(
                string.Format(@"insert into enhist values ('{0}',{1},'{2}',GETDATE(),{3},null,{4}) 
                                    select scope_identity()", SqlQuote(User.strUserId), User.sTerminalID, SqlQuote(Convert.ToString(TxCompanySettings.EmailServer)), (int)documentType, totalEmails)));

            // Task Id is the key. On a failed add the error is logged and an ArgumentException is
            // thrown out of the constructor.
            if (!_mailTasks.TryAdd(this.Id, this))
            {
                var errorLogger = new ErrorLogger(new Exception("Could not add MailTask to MailTaskDictionary collection"));
                errorLogger.Write("Could not add MailTask to MailTaskDictionary collection");
                throw new ArgumentException("An item with the same key has already been added.");
            }

            // The continuation runs after the task ends, whether it completed, faulted or was
            // canceled. Removing the entry raises MailTaskCompleted.
            this.ContinueWith(task =>
            {
                MailTask removedTask;
                _mailTasks.TryRemove(task.Id,out removedTask);

                _companyDB.ExecuteSqlNonQuery(@"UPDATE ENHIST SET ENHIST_ENDTIME = GETDATE() WHERE ENHIST_ID = " + _logNumber);
            });
        }

        private static string SqlQuote(string value)
        {
            // Doubles each single quote, so it's becomes it''s; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Events

        public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;

        protected virtual void OnProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
        {
            var handler = ProgressChanged;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Atomic increment, so concurrent senders can call it without taking the processing lock.
        /// </summary>
        public void EmailSent()
        {
            Interlocked.Increment(ref _emailsSent);
        }

        #endregion
    }

    public class MailTaskEventArgs : EventArgs
    {
        private readonly int _taskID;
        private readonly MailTask _mailTask;

        public MailTaskEventArgs(int taskID, MailTask mailTask)
        {
            _taskID = taskID;
            _mailTask = mailTask;
        }

        public int TaskID
        {
            get { return _taskID; }
        }

        public MailTask MailTask
        {
            get { return _mailTask; }
        }
    }

    /// <summary>
    /// TryAdd and TryRemove are hidden with new rather than overridden, so the events fire only
    /// when these are called through a MailTaskDictionary reference. Calls through a
    /// ConcurrentDictionary or IDictionary reference skip them, as do the indexer and GetOrAdd.
    /// </summary>
    public class MailTaskDictionary : ConcurrentDictionary<int, MailTask>
    {
        public event EventHandler<MailTaskEventArgs> MailTaskAdded;
        public event EventHandler<MailTaskEventArgs> MailTaskCompleted;

        protected virtual void OnMailTaskAdded(MailTaskEventArgs e)
        {
            var handler = MailTaskAdded;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnMailTaskCompleted(MailTaskEventArgs e)
        {
            var handler = MailTaskCompleted;
            if (handler != null) handler(this, e);
        }

        public new bool TryAdd(int key, MailTask value)
        {
            if (base.TryAdd(key, value))
            {
                OnMailTaskAdded(new MailTaskEventArgs(key, value));
                return true;
            }

            return false;
        }

        /// <summary>
        /// MailTaskCompleted is raised here on the thread running the continuation, not the one
        /// that created the task.
        /// </summary>
        public new bool TryRemove(int key, out MailTask value)
        {
            if (base.TryRemove(key, out value))
            {
                OnMailTaskCompleted(new MailTaskEventArgs(key, value));
                return true;
            }

            return false;
        }
    }
}

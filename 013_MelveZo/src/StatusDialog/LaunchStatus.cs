using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace MelveZo.StatusDialog
{
    /// <summary>
    /// Window to be shown for several seconds while something is being finished.
    /// 
    /// This class implements the disposable pattern per Microsoft. Calls to Dispose
    /// and the Finalizer are therefore protected against calling Dispose more than
    /// once.
    /// </summary>
    public class LaunchStatus : IDisposable
    {
        /// <summary>
        /// Creates a new LaunchStatus dialog, and shows it if showErrorMessage is set
        /// and this is the main thread.
        /// </summary>
        public LaunchStatus(string strText)
        {
            // Only made and shown on the main thread and when showErrorMessage is set; otherwise
            // there is no dialog and the setters do nothing.
            if (MelveZo.Database.showErrorMessage && User.IsMainThread)
            {
                dlgs = new dlgStatus(strText);
                dlgs.Show();
                // The caller keeps the main thread busy, so Refresh paints the window now instead
                // of waiting for the message loop.
                dlgs.Refresh();
            }

        }

        /// <summary>
        /// Launches a status dialog with a progress indicator between nMin and nMax.
        /// Otherwise the same as the default LaunchStatus(string) constructor.
        /// </summary>
        public LaunchStatus(string strText, int nMin, int nMax)
        {
            if (MelveZo.Database.showErrorMessage && User.IsMainThread)
            {
                dlgs = new dlgStatus(strText, nMin, nMax);
                dlgs.Show();
                dlgs.Refresh();
            }
        }

        #region Properties
        public string MessageText 
        {
            // Returns an empty string when no dialog exists.
            get { if (dlgs != null) return dlgs.MessageText; else return ""; } 
            set { 
                    if (dlgs != null) { 
                        dlgs.MessageText = value;

                        // Repaint at once because the busy main thread will not process paint
                        // messages.
                        if (MelveZo.Database.showErrorMessage && User.IsMainThread)
                        { 
                            dlgs.Refresh(); 
                        }
                    } 
                } 
        }

        /// <summary>
        /// Progress is only opertional if the constructor passes in nMin and nMax
        /// </summary>
        public int Progress
        {
            set
            {
                if (dlgs != null)
                {
                    dlgs.Progress = value;

                    if (MelveZo.Database.showErrorMessage && User.IsMainThread)
                    {
                        dlgs.Refresh();
                    }
                }
            }
        }
        #endregion

        #region MS Pattern for Disposable Objects
        /// <summary>
        /// So long as Dispose isn't called more than once this works.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            
            // Remove the destructor from the finalization queue
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The dialog is only touched when disposing; from the finalizer it may already
                // have been finalized.
                if (disposing)
                {
                    if (dlgs != null)
                        dlgs.Dispose();
                }
            }

            // Set on both paths, so a later Dispose does nothing.
            disposed = true;
        }

        ~LaunchStatus()
        {
            Dispose(false);
        }
        #endregion

        private dlgStatus dlgs;

        #region Private Members to implement MS Disposable Pattern
        private bool disposed = false;
        #endregion        
    }

    /// <summary>
    /// Window that is shown when a long-running task has been spawned that we dont
    /// want to interrupt by instantiating a LaunchStatus object.
    /// 
    /// Using this object will not cause deadlock the way a LaunchStatus object can,
    /// since this class spawns a new background thread to show the UI.
    /// </summary>
    public class BackgroundThreadStatusDialog : IDisposable
    {
        #region Inner classes
        class BackgroundThread
        {
            BackgroundThreadStatusDialog parent;
            dlgThreadedStatus dialog;

            System.Threading.Thread thread;
            bool alreadyStopped = false;
            private int _nMin;
            private int _nMax;
            private string _strMessageText = "Please Wait";
            private bool _showCancel = true;

            internal BackgroundThread(BackgroundThreadStatusDialog parent,string strMessageText)
            {
                _strMessageText = strMessageText;
                this.parent = parent;
                thread = new Thread(new ThreadStart(this.Run));
                // Windows Forms windows need a single-threaded apartment thread.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }

            /// <summary>
            /// Because of the way that the parent constructor and its member variables
            /// flow it's necessary to shift those values to this second constructor.
            /// </summary>
            internal BackgroundThread(BackgroundThreadStatusDialog parent, string strMessageText, int nMin, int nMax, bool showCancel)
            {
                _strMessageText = strMessageText;
                _nMax = nMax;
                _nMin = nMin;
                _showCancel = showCancel;

                this.parent = parent;
                thread = new Thread(new ThreadStart(this.Run));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }

            void Run()
            {
                try
                {
                    // The lock makes Stop wait while the dialog is being built, and the flag keeps
                    // the dialog from being built at all if Stop ran first.
                    lock (this)
                    {
                        if (!alreadyStopped)
                        {

                            // An _nMax of 0 means no progress range was given, so the dialog is
                            // built without a progress bar.
                            if (_nMax == 0)
                            {
                                dialog = new dlgThreadedStatus(_strMessageText);
                            }
                            else
                            {
                                dialog = new dlgThreadedStatus(_strMessageText, _nMin, _nMax, _showCancel);
                            }

                            // Runs on this thread before the message loop starts, so values set
                            // before the window handle existed still reach the dialog.
                            ThreadUnsafeUpdateLabel();
                            dialog.OnCancel += new dlgThreadedStatus.OnCancelHandler(dialog_OnCancel);
                            dialog.Visible = true;
                        }
                    }
                    // If Stop ran after the dialog was built, the message loop is skipped and the
                    // finally block disposes the dialog.
                    if (!alreadyStopped)
                    {
                        // Runs this thread's message loop until the dialog closes.
                        Application.Run(dialog);
                    }
                }
                finally
                {
                    // Disposal and nulling happen under the lock so Stop never posts Close to a
                    // disposed dialog.
                    lock (this)
                    {
                        if (dialog != null)
                        {
                            dialog.Dispose();
                            dialog = null;
                        }
                    }
                }
            }

            /// <summary>
            /// Stop the thread. Note that this method can block the calling thread
            /// if for some reason the background thread is taking a while to get
            /// started up; this is necessary to avoid resource leaks.
            /// </summary>
            internal void Stop()
            {
                // May block until Run has finished building the dialog.
                lock (this)
                {
                    // Without a handle, BeginInvoke cannot post, so Close is only queued once the
                    // window exists; the flag covers the earlier case.
                    if (dialog != null && dialog.IsHandleCreated)
                    {
                        // NOTE: this is a cross-thread call into the Windows.Forms UI code
                        dialog.BeginInvoke(new MethodInvoker(dialog.Close));
                    }
                    alreadyStopped = true;
                }
            }

            /// <summary>
            /// Touches the dialog directly, so it must run on the dialog's own thread, either from
            /// Run or through BeginInvoke.
            /// </summary>
            private void ThreadUnsafeUpdateLabel()
            {
                dialog.MessageText = parent._messageText;
                dialog.Progress = parent._progress;

                // A cancel seen here is copied to the parent so the worker thread can poll
                // IsCanceled.
                if (dialog.Canceled ) 
                {
                    parent.IsCanceled = true;
                }
            }

            internal void UpdateLabel()
            {
                // Before the handle exists, updates are dropped; Run applies the current values
                // when it builds the dialog.
                lock (this)
                {
                    if (dialog != null && dialog.IsHandleCreated)
                    {
                        // NOTE: this is a cross-thread call into the Windows.Forms UI code
                        dialog.BeginInvoke(new MethodInvoker(ThreadUnsafeUpdateLabel));
                    }
                }
            }

            private void dialog_OnCancel(object sender)
            {
                // Raised on the dialog thread; the worker only reads the flag.
                parent.IsCanceled = true;
            }
        }
        #endregion

        private int  _progress   = 0;

        private BackgroundThread backgroundThread;
        private bool isCanceled;
        
        /// <summary>Constructor that takes a message to display</summary>
        public BackgroundThreadStatusDialog(string strMessageText)
            : this(true, strMessageText)
        {
        }
        /// <summary>Constructor that takes a message to display as well as a min and max progress. (nMin=0, nMax= # of items or whatever)</summary>
        /// <param name="strMessageText">The status of the progress or whatever</param>
        /// <param name="nMin">Min value for the progress bar</param>
        /// <param name="nMax">Max value for the progress bar</param>
        public BackgroundThreadStatusDialog(string strMessageText, int nMin, int nMax)
            : this(true, strMessageText, nMin, nMax)
        {
        }

        private string _messageText = "";
        private int    _nMin;
        private int    _nMax;
        private bool   _showCancel = true;

        /// <summary>
        /// Constructor which displays a window in its own background
        /// thread.
        /// </summary>
        /// <param name="show">show the progress window</param>
        /// <param name="strMessageText">text that is shown on the progress window</param>
        public BackgroundThreadStatusDialog(bool show, string strMessageText)
        {
           _messageText   = strMessageText;
            if (show) Show();
        }

        /// <summary>
        /// Constructor which takes a message along with a min and max progress.
        /// </summary>
        public BackgroundThreadStatusDialog(bool show, string strMessageText, int nMin, int nMax)
        {
            _messageText = strMessageText;
            _nMax = nMax;
            _nMin = nMin;
           if (show) Show();
        }

        /// <summary>
        /// Constructor which takes a message along with a min and max progress.
        /// </summary>
        /// <param name="showCancel">Show the dialog's cancel button</param>
        public BackgroundThreadStatusDialog(bool show, string strMessageText, int nMin, int nMax, bool showCancel)
        {
            _messageText = strMessageText;
            _nMax = nMax;
            _nMin = nMin;
            _showCancel = showCancel;
            if (show) Show();
        }
        #region IDisposable implementation
        /// <summary>
        /// Calls through IDisposable, including a using block, land here rather than on the public
        /// Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            Close();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Message text that is displayed in the progress window. Used by the user to
        /// visually determine progress of whatever.
        /// </summary>
        public string MessageText
        {
            get { return _messageText; }
            set
            {
                // Unchanged values skip the cross-thread post.
                if (_messageText != value)
                {
                    _messageText = value;

                    if (backgroundThread != null)
                    {
                        backgroundThread.UpdateLabel();
                    }
                }
            }
        }

        /// <summary>
        /// Progress setting is only opertional if the constructor passes in nMin and nMax values
        /// </summary>
        public int Progress
        {
            get { return _progress; }
            set
            {
                if (_progress != value)
                {
                    _progress = value;

                    if (backgroundThread != null)
                    {
                        backgroundThread.UpdateLabel();
                    }
                }
            }
        }

        public bool IsCanceled
        {
            get{
                return isCanceled;
            }
            set {
                isCanceled=value;
            }
        }

        public bool IsDialogVisible
        {
            get{
                // True as soon as a background thread has been started, even before its window is
                // on screen.
                return !(backgroundThread == null);
            }
        }

        public void Show()
        {
            // Already displayed? Don't make another
            if (IsDialogVisible)
            {
                return;
            }

            if (backgroundThread == null)
            {
                // Same rule as in Run: without an _nMax the plain dialog is used.
                if (_nMax == 0)
                {
                    backgroundThread = new BackgroundThread(this, MessageText);
                }
                else
                {
                    backgroundThread = new BackgroundThread(this, MessageText, _nMin, _nMax, _showCancel);
                }
            }

            if (backgroundThread != null)
            {
                backgroundThread.UpdateLabel();

                // A cancel recorded before Show closes the new window right away.
                if (isCanceled) { Close(); }
            }
        }

        /// <summary>
        /// Close the window manually by calling this method.
        /// </summary>
        public void Close()
        {
            if (backgroundThread != null)
            {
                backgroundThread.Stop();
            }

            // Cleared so a later Show starts a fresh thread; the old thread ends on its own once
            // its dialog closes.
            backgroundThread = null;
        }
        #endregion        

                #region MS Pattern for Disposable Objects
        /// <summary>
        /// So long as Dispose isn't called more than once this works.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            
            // Remove the destructor from the finalization queue
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Close is skipped on the finalizer path, where the background thread object
                    // may already be gone.
                    Close();
               }
            }

            disposed = true;
        }

        ~BackgroundThreadStatusDialog()
        {
            Dispose(false);
        }
        #endregion

        #region Private Members to implement MS Disposable Pattern
        private bool disposed = false;
        #endregion        
    }

}

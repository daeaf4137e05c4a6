using Nokia.Multimedia.Euphoria.Common.Threading;
using System;
using System.Collections;
using System.Threading;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Processes queued items on a background thread
    /// </summary>
    public class BackgroundWorker : IDisposable
    {
        #region inner classes

        /// <summary>
        /// Class used as wraper for objects added to the gueue
        /// </summary>
        private class QueueItemContainer
        {
            public object Sender;

            public object Item;

            /// <summary>
            /// Default class constructor
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="item"></param>
            public QueueItemContainer(object sender, object item)
            {
                Sender = sender;
                Item = item;
            }
        }
        #endregion
        #region Fields
        //thread priority
        private ThreadPriority priority;
        // thread parameters
        private object lockObject = new object();
        //item queue
        private Queue itemsToProcess = new Queue();
        // process running?
        private bool processingRunning = false;

        //thread cancelations
        private AutoResetEvent abortPending;

        #endregion
        #region C'tor/d'tor/Dispose()
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="priority"> Thread priority </param>
        public BackgroundWorker(
            ThreadPriority priority)
        {
            this.priority = priority;
        }

        // for the Dispose method
        private bool disposed = false;

        /// <summary>
        /// IDisposable implementation
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // releases the abort synchronization event
        private void Dispose(bool disposing)
        {
            // A repeated Dispose does nothing.
            if (!this.disposed)
            {
                // dispose managed resources
                if (abortPending != null)
                {
                    abortPending.Close();
                    abortPending = null;
                }
                this.disposed = true;
            }
        }
        #endregion
        #region Interface

        /// <summary>
        /// Add new item to the processing queue
        /// </summary>
        /// <param name="sender"> usualy "this" of the sender object </param>
        /// <param name="item"> item, that should be processed in background </param>
        public void AddItem(object sender, object item)
        {
            // create container
            QueueItemContainer container = new QueueItemContainer(sender, item);
            // add it to the queue
            lock (lockObject)
            {
                itemsToProcess.Enqueue(container);
            }
            // start doing the work
            StartProcess();
        }

        //EVENT: ProcessItem
        public event EventHandler ProcessItem;

        //EVENT: Do process
        /// <summary>
        /// Method that will do the work..
        /// </summary>
        protected void DoProcess(object item)
        {
            // With no subscriber, dequeued items are dropped unprocessed.
            if (ProcessItem != null)
            {
                QueueItemContainer container = item as QueueItemContainer;
                // Only containers made by AddItem are handled; any other object is ignored.
                if (container != null)
                {
                    // The original sender is passed on, not this worker.
                    ProcessItem(container.Sender, new ProcessItemEventArgs(container.Item));
                }
            }
        }

        private void StartProcess()
        {

            //start the thread if needed
            if (this.processingRunning == false)
            {
                // just to make sure nobody on another thread
                // is doing the same thing while we are here...
                lock (lockObject)
                {
                    // Checked again under the lock because another thread may have started the
                    // worker between the unlocked test and this lock.
                    if (this.processingRunning == false)
                    {
                        System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart(this.ProcessThreadMain);
                        System.Threading.Thread thread = ThreadFactory.CreateThread(threadStart, priority);
                        // A background thread does not keep the process alive at shutdown.
                        thread.IsBackground = true;
                        // Set before Start, under the lock, so a concurrent AddItem sees a running
                        // worker and does not start a second thread.
                        this.processingRunning = true;

                        thread.Start();
                        // Raised while the lock is still held, and the new thread must take the
                        // same lock first, so ProcessStarted always comes before the first
                        // ProcessItem.
                        OnProcessStarted(new EventArgs());
                    }
                }
            }

        }

        //EVENT: Process started
        public event EventHandler ProcessStarted;

        //EVENT: Process aborted
        public event EventHandler ProcessAborted;

        //EVENT: Process completed
        public event EventHandler ProcessCompleted;

        /// <summary>
        /// Method that raises ProcessStarted event.
        /// </summary>
        /// <param name="e"> parameters for the parameters </param>
        private void OnProcessStarted(EventArgs e)
        {
            if (ProcessStarted != null)
            {
                ProcessStarted(this, e);
            }
        }

        /// <summary>
        /// Method that raises ProcessAborted event.
        /// </summary>
        /// <param name="e"> parameters for the parameters </param>
        private void OnProcessAborted(EventArgs e)
        {
            if (ProcessAborted != null)
            {
                ProcessAborted(this, e);
            }
        }

        /// <summary>
        /// Method that raises ProcessCompleted event.
        /// </summary>
        /// <param name="e"> parameters for the parameters </param>
        private void OnProcessCompleted(EventArgs e)
        {
            if (ProcessCompleted != null)
            {
                ProcessCompleted(this, e);
            }
        }

        // helper method
        private bool AbortPending
        {
            get
            {
                // True from the moment AbortProcess creates the event until it closes it.
                return (abortPending != null);
            }
        }

        // Handler running in the thread
        private void ProcessThreadMain()
        {
            bool continueLoop;

            try
            {
                Monitor.Enter(lockObject);
                // An empty queue here processes nothing, but ProcessCompleted is still raised.
                continueLoop = (itemsToProcess.Count > 0);

                // The lock is held for every queue check and is released only while an item's
                // handler runs, so AddItem and AbortProcess can still enqueue or clear items
                // during a long handler.
                while (continueLoop == true)
                {
                    // dequeue the item to process
                    object container = itemsToProcess.Dequeue();

                    // relase the lock...
                    Monitor.Exit(lockObject);

                    // no other thread / code can access this
                    // section now unless it enters lockObject again.
                    try
                    {
                        // Runs on the worker thread without the lock. If the handler throws, the
                        // finally below takes the lock back, so the outer finally's Monitor.Exit
                        // stays balanced.
                        DoProcess(container);
                    }
                    finally
                    {
                        // lock again so we can check for the exit condition
                        Monitor.Enter(lockObject);
                    }

                    // exit if the waiting queue is empty
                    if (itemsToProcess.Count == 0)
                    {
                        continueLoop = false;
                    }
                    // or the thread has been canceled
                    if (AbortPending)
                    {
                        continueLoop = false;
                    }
                }

                // reset 'run' flag
                processingRunning = false;

                // The events below are raised while lockObject is held. AddItem or AbortProcess
                // called from another thread waits until these handlers return.
                if (AbortPending)
                {
                    // signal that we're done
                    abortPending.Set();
                    // raise aborted event
                    OnProcessAborted(new EventArgs());
                }
                else
                {
                    // raise completed event
                    OnProcessCompleted(new EventArgs());
                }
            }
            finally
            {
                // reset 'run' flag also when an item's handler throws
                processingRunning = false;
                // Matches the Enter before the loop or the re-entry after the last handler, so the
                // lock is held here on every path.
                Monitor.Exit(lockObject);
            }
        }

        public void AbortProcess()
        {
            // clear queue
            Monitor.Enter(lockObject);
            try
            {
                // Clearing first lets the worker stop after its current item even if no abort
                // event gets created.
                itemsToProcess.Clear();
            }
            finally
            {
                Monitor.Exit(lockObject);
            }

            // see if the thread is runing and abort it if necessary
            if (this.processingRunning == true)
            {
                //first block so that nobody can modify things
                Monitor.Enter(lockObject);
                try
                {
                    //see if the thread is still running
                    if (this.processingRunning == true)
                    {
                        // create a new event so that we can sync 
                        // the termination of the thread
                        abortPending = new AutoResetEvent(false);
                    }
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }

                // do the actual abort
                if (abortPending != null)
                {
                    // Blocks the caller until the worker finishes its current item and signals the
                    // event.
                    abortPending.WaitOne();
                    // release resources
                    abortPending.Close();
                    abortPending = null;
                }
            }
        }
        #endregion
    }
    #region helper classes

    /// <summary>
    /// This is event argument passed to the ProcessItem event.
    /// </summary>
    public class ProcessItemEventArgs : EventArgs
    {
        private object item;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProcessItemEventArgs(object item)
        {
            this.item = item;
        }

        /// <summary>
        /// Item added to the item queue
        /// </summary>
        public object Item
        {
            get
            {
                return item;
            }
        }
    }
    #endregion
}

using System;
using System.Threading;
using System.Resources;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Simple AsyncResult implementation
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is fully tread safe.
    /// Consumers can either poll for the IsComplete flag or wait for it using the AsyncWaitHandle.
    /// They should wait for IsComplete to true only once for each instance.
    /// </para>
    /// <para>
    /// The handle should be set as soon as possible (eg inside connection success callback).
    /// Services with asynchronous methods will pass instances of this class to them
    /// and call Complete() when the operation completes.
    /// </para>
    /// </remarks>
    public class NokiaSimpleAsyncResult : IAsyncResult, IDisposable
    {
        /// <summary>
        /// An AutoResetEvent releases one waiter per Set and then resets, which is why each
        /// instance should be waited on only once.
        /// </summary>
        private AutoResetEvent _asyncWaitHandle = new AutoResetEvent(false);
        private bool _isCompleted;

        private bool _alreadyDisposed;

        /// <summary>
        /// Asynchronous state.
        /// </summary>
        /// <returns></returns>
        public object AsyncState
        {
            // No state object is carried, so callers that need state must keep it themselves.
            get { return null; }
        }

        /// <summary>
        /// WaitHandle for async operation.
        /// </summary>
        public WaitHandle AsyncWaitHandle
        {
            get { return _asyncWaitHandle; }
        }

        /// <summary>
        /// The emulation is asynchronous.
        /// </summary>
        public bool CompletedSynchronously
        {
            get { return false; }
        }

        /// <summary>
        /// Complete flag.
        /// </summary>
        public bool IsCompleted
        {
            get { return _isCompleted; }
        }

        /// <summary>
        /// To be called by the service when the operation is complete.
        /// </summary>
        public void Complete()
        {
            // Locked against Dispose, which closes the handle and sets it to null under the same
            // lock.
            lock (this)
            {
                _isCompleted = true;

                // the consumer may have disposed the result already
                if (_asyncWaitHandle != null)
                {
                    _asyncWaitHandle.Set();
                }
            }
        }

        /// <summary>
        /// Finalizer. Calls Dispose()
        /// </summary>
        ~NokiaSimpleAsyncResult()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            if (_alreadyDisposed)
            {
                return;
            }

            _alreadyDisposed = true;
      
            // The handle is set before it is closed so that a waiter is released. On the finalizer
            // path the handle is not touched, because it may already have been finalized.
            if (isDisposing && _asyncWaitHandle != null)
            {
                lock (this)
                {
                    _asyncWaitHandle.Set();
                    _asyncWaitHandle.Close();
                    _asyncWaitHandle = null;
                }
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Threading;
using BrivoRia.Core.Async;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// The Asynchronous operation implementation.
    /// </summary>
    public class CalculateAsync : IAsyncOperation, IAsyncResult
    {
        private readonly OperationAux _aux;
        private readonly object _thisLock = new object();

        private int _isCompleted;
        private Exception _exception;
        private EventHandler<ProgressChangedEventArgs> _progressChanged;

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        public CalculateAsync(OperationAux aux)
        {
            _aux = aux;
        }

        /// <summary>
        /// Default constructor. 
        /// </summary>
        public CalculateAsync()
        {
            _aux = new OperationAux();
        }

        /// <summary>
        /// Gets a value that indicates whether the asynchronous operation has completed.
        /// </summary>
        public bool IsCompleted
        {
            get { return _isCompleted == 1; }
        }

        /// <summary>
        /// Gets the wait handle.
        /// </summary>
        public System.Threading.WaitHandle AsyncWaitHandle
        {
            // The wait handle comes from the OperationAux, so signalling completion on it is its
            // responsibility rather than SetAsCompleted's.
            get { return _aux.AsyncResult.AsyncWaitHandle; }
        }

        /// <summary>
        /// Gets the state of the asynchronous operation.
        /// </summary>
        public object AsyncState
        {
            // The OperationAux is exposed as the state so the worker and caller share the cancel
            // flag.
            get { return _aux; }
        }

        /// <summary>
        /// Gets a value that indicates whether the asynchronous operation completed synchronously.
        /// </summary>
        public bool CompletedSynchronously
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value that indicates whether cancellation is supported.
        /// </summary>
        public bool IsCancelable
        {
            get { return true; }
        }

        /// <summary>
        /// Cancels the asynchronous operation.
        /// </summary>
        public void Cancel()
        {
            // Cancel only sets a flag; the running calculation has to poll it through the shared
            // OperationAux to stop.
            lock (_thisLock)
            {
                _aux.Cancel = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether cancel was requested.
        /// </summary>
        public bool IsCanceled
        {
            // Read without the lock, so a concurrent Cancel may be seen slightly later.
            get { return _aux.Cancel; }
        }

        /// <summary>
        /// Abandoning is not supported; the operation is stopped with Cancel.
        /// </summary>
        public void Abandon()
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Event occurs when the progress has been changed.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
        {
            add
            {
                EventHandler<ProgressChangedEventArgs> handler = _progressChanged;
                // Lock-free subscribe: retries when another thread changed the delegate between
                // the read and the swap, so no handler is lost.
                while (handler != Interlocked.CompareExchange(ref _progressChanged, handler + value, handler))
                    handler = _progressChanged;
            }
            remove
            {
                EventHandler<ProgressChangedEventArgs> handler = _progressChanged;
                // Same compare-and-swap loop as add; removing a handler that is not subscribed
                // leaves the list unchanged.
                while (handler != Interlocked.CompareExchange(ref _progressChanged, handler - value, handler))
                    handler = _progressChanged;
            }
        }

        /// <summary>
        /// Sets the state of the asynchronous operation to completed.
        /// </summary>
        /// <param name="isCompletedSuccessfully">true if the asynchronous operation completed successfully; otherwise, false. </param>
        public void SetAsCompleted(bool isCompletedSuccessfully)
        {
            // The flag only moves from 0 to 1; isCompletedSuccessfully is not stored, so success
            // and failure look the same to callers.
            Interlocked.Exchange(ref _isCompleted, 1);
        }
    }
}

/*
 * Tracks one cancelable background score calculation and reports on it through IAsyncOperation.
 * The worker calls SetIntermidiateResult to publish progress and SetAsCompleted to finish, and
 * both call the same completion callback. Progress, the RawData snapshot, the exception and the
 * completed flag are written with Interlocked.Exchange, so readers on other threads see whole
 * values. Cancellation is a flag on the shared OperationAux, which workers such as
 * EasyCategorizer.LoadMatches poll through IsCanceled. The operation cannot be abandoned, and
 * BreakExecution cannot be used.
 */
using System;
using System.ComponentModel;
using System.Threading;

using BrivoRia.Core.Async;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Analysis.Categorization
{
	public class CalculateScoreAsync : IAsyncOperation<bool, ProgressChangedEventArgs>
	{
		#region Fields

	    /// <summary>
	    /// Stored as an int rather than a bool so Interlocked.Exchange can set it: 0 means still
	    /// running and 1 means finished.
	    /// </summary>
	    private int _completed;
		private Exception _exception;
	    private int _intermidiateResultProgress;
		private RawData _rawData;
		private readonly object lockObject = new object();
        
		private readonly Action<CalculateScoreAsync> cancelAnalyzeOperation;
		private readonly AsyncOperationCompleted<bool, ProgressChangedEventArgs> onOperationCompleted;
		/// <summary>
		/// Shared with the caller and exposed as AsyncState. It holds the wait handle and the
		/// Cancel flag that IsCanceled reads.
		/// </summary>
		private readonly OperationAux asyncOperationAux;
		
		#endregion

		#region Construction

		public CalculateScoreAsync(AsyncOperationCompleted<bool, ProgressChangedEventArgs> callback,
                                    Action<CalculateScoreAsync> cancelAnalyzeOperation,
                                    OperationAux aux)
		{
			this.onOperationCompleted = callback;
			this.cancelAnalyzeOperation = cancelAnalyzeOperation;
			this.asyncOperationAux = aux;
		}

		#endregion

		#region Implementation

		#region IAsyncOperation<bool,ProgressChangedEventArgs> Members

		public bool IsCompleted
		{
			get { return _completed != 0; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get { return asyncOperationAux.AsyncResult.AsyncWaitHandle; }
		}

		public object AsyncState
		{
			get { return asyncOperationAux; }
		}

		public bool CompletedSynchronously
		{
			get { return false; }
		}

		public bool IsCancelable
		{
			get { return true; }
		}

		/// <summary>
		/// Sets the shared Cancel flag first, so polling workers stop at their next check. It then
		/// starts the cancel delegate with BeginInvoke, so Cancel returns without waiting for it.
		/// The lock serializes concurrent Cancel calls.
		/// </summary>
		public void Cancel()
		{
			lock (lockObject)
			{
				asyncOperationAux.Cancel = true;
				
				if (cancelAnalyzeOperation != null)
					cancelAnalyzeOperation.BeginInvoke(this, null, null);
			}
		}

		public bool IsCanceled
		{
			get { return asyncOperationAux.Cancel; }
		}

		public void Abandon()
		{
			throw new NotSupportedException();
		}

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		/// <summary>
		/// Success is measured only by the absence of a stored exception, so this returns true
		/// whenever no exception has been recorded.
		/// </summary>
		public bool GetResult()
		{
			return _exception == null;
		}

		public bool GetResult(out Exception exception)
		{
			exception = this._exception;
			return _exception == null;
		}

        public ProgressChangedEventArgs IntermediateResult
        {
            // Builds a new args object on each read from the most recent progress value and
            // RawData snapshot.
            get { return new ProgressChangedEventArgs(_intermidiateResultProgress, _rawData); }
        }

        public bool BreakExecution
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

		#endregion
        
		/// <summary>
		/// The exception is stored before the completed flag, so any code that sees IsCompleted as
		/// true also sees the exception. The callback is then started with BeginInvoke on another
		/// thread.
		/// </summary>
		public void SetAsCompleted(bool isCompletedSuccessfully, Exception exception)
		{
            Interlocked.Exchange(ref _exception, exception);
			Interlocked.Exchange(ref _completed, 1);

			onOperationCompleted.BeginInvoke(this, null, null);
		}

        /// <summary>
        /// Unlike SetAsCompleted, this invokes the callback synchronously on the reporting thread.
        /// IsCompleted keeps its earlier value here, so the callback can tell a progress report
        /// from completion.
        /// </summary>
        public void SetIntermidiateResult(RawData rawData, int progress)
        {
            Interlocked.Exchange(ref _intermidiateResultProgress, progress);
            Interlocked.Exchange(ref _rawData, rawData);
            onOperationCompleted.Invoke(this);
        }

		#endregion
	}
}

using System;
using System.ComponentModel;

namespace BrivoRia.Core.Async
{
    /// <summary>
    /// Represents an asynchronous operation intended for use by UI and other data bound parts of the application.
    /// <remarks>
    /// An asynchronous operation is one whose start and end points can be separated by an arbitrarily 
    /// long time interval. Clients of the asynchronous operation can register an event handler for the 
    /// ProgressChanged event to be signaled as the operation's execution progresses. Other smilar asynchronous patterns 
    /// like those using the APM (Asynchronously Programming Model IAsyncResult) or EAP (Event based Asynchronous Programming)
    /// do not really provide native support for progress and cancellation support through a standard interface. This interface aids in 
    /// providing a means to have an asynchronous operation with progress capabilities and
    /// cancellation capabilities.
    /// </remarks>
    /// </summary>
    public interface IAsyncOperation : IAsyncResult
    {
        /// <summary>
        /// Determines whether is cancelable.
        /// </summary>
        /// <value><c>true</c> if this instance is cancelable; otherwise, <c>false</c>.</value>
        bool IsCancelable { get; }

        /// <summary>
        /// Requests cancellation of the asynchronous operation.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Gets a value indicating whether this operation has been canceled.
        /// </summary>
        bool IsCanceled { get; }


        /// <summary>
        /// Abandons this async operations.
        /// </summary>
        void Abandon();

        
        /// <summary>
        /// Occurs when [progress changed].
        /// </summary>
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    }

    /// <summary>
    /// Represents an operation which has a result and supports polling for it.
    /// </summary>
    /// <typeparam name="TResult">Specifies the type the result of the operation.</typeparam>
    /// <remarks>
    /// <para>
    /// A client of this interface polls the interface for the result by calling the GetResult method.
    /// This interface can also be used in conjunction with IAsyncResult where the AsyncResult property simply
    /// returns a reference to the interface. Further, the AsyncState property of the IAsyncResult 
    /// can provide additional data to the GetResult method.     
    /// </para>
    /// </remarks>
    public interface IAsyncOperation<out TResult> : IAsyncOperation
    {
        /// <summary>
        /// Returns the final result of the operation.
        /// </summary>
        /// <returns>
        /// If the operation has not completed then the method may return an undefined answer or may return null.
        /// An adapter implmenting this interface may provide additional clarification on the return value in the 
        /// derived adapter class. 
        /// </returns>
        /// <remarks>
        /// This method corresponds to what is called "polling." Some implementions may be optimized for polling such that they return
        /// the final result immediately if available. In such a case the cost of polling would be small and 
        /// clients would have to do no additional work to get a result as
        /// opposed to using either an event callback or a wait. 
        /// </remarks>
        TResult GetResult();
		
        /// <summary>
        /// Returns the final result of the operation.
        /// </summary>
        /// <param name="exception">The exception thrown by operation execution.</param>
        /// <returns>
        /// If the operation has not completed then the method may return an undefined answer or may return null.
        /// The exception may also be set to null in such a case. An adapter implmenting this interface may
        /// provide additional clarification on the return value in the 
        /// derived adapter class. 
        /// </returns>
        TResult GetResult(out Exception exception);
    }

    /// <summary>
    /// Represents a operation that has a result and intermediate results.
    /// </summary>
    /// <typeparam name="TResult">Specifies the type of the result of the operation.</typeparam>
    /// <typeparam name="TIntermediateResult">Specifies the type of the operation's intermediate result.</typeparam>
    /// <remarks>
    /// An interface for an asynchronous operation with intermediate results. An asynchronous operation is 
    /// one whose start and end points can be separated by an arbitrarily long time interval. Unlike its base 
    /// interface IAsyncOperation&lt;TResult&gt;, this interface allows the creator of the interface to define a 
    /// type TIntermediateResult for any information about the operation that should be available as it 
    /// progresses. The client of the interface can poll the current intermediate results 
    /// and can optionally interrupt execution when an intermediate result is available. Clients of the interface 
    /// can also register for a ProgressChanged event to be signaled as each intermediate result is available.
    /// </remarks>
    public interface IAsyncOperation<out TResult, out TIntermediateResult> : IAsyncOperation<TResult>
    {
        /// <summary>
        /// Returns the intermediate result available or in process.
        /// </summary>
        TIntermediateResult IntermediateResult { get; }

        /// <summary>
        /// Gets or sets whether the client of this interface requests that the operation be interrupted as soon
        /// as an intermediate result is available.
        /// </summary>
        bool BreakExecution { get; set; }
    }
}

using System;

namespace BrivoRia.Core.Async
{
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
}

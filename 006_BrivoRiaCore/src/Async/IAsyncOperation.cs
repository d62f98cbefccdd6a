namespace BrivoRia.Core.Async
{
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

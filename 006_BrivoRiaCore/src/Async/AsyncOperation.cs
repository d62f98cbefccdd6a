namespace BrivoRia.Core.Async
{
    /// <summary>
    /// Represents a delegate for the AsyncOperatationCompleted event without intermediate results.
    /// </summary>
    /// <param name="operation">The object on which the event occurred.</param>
    /// <typeparam name="TResult">Specifies the type for result of the asynchronous operation.</typeparam>
    public delegate void AsyncOperationCompleted<in TResult>(
        IAsyncOperation<TResult> operation);

    /// <summary>
    /// Represents a delegate for the AsyncOperatationCompleted event with intermediate results.
    /// </summary>
    /// <param name="operation">The object on which the event occurred.</param>
    /// <typeparam name="TResult">Specifies the type for the result of the asynchronous operation.</typeparam>
    /// <typeparam name="TIntermediateResult">Specifies the type for the intermediate result of the asynchronous operation.</typeparam>
    public delegate void AsyncOperationCompleted<in TResult, in TIntermediateResult>(
        IAsyncOperation<TResult, TIntermediateResult> operation);
}

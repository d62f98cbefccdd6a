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
}

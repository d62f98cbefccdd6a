using System;

namespace BrivoRia.Core.Async
{
    /// <summary>
    /// State shared by an asynchronous operation and the work it runs: the cancel flag the work
    /// polls, and the result of the started work whose wait handle the operation exposes.
    /// </summary>
    public class OperationAux
    {
        public bool Cancel { get; set; }

        public IAsyncResult AsyncResult { get; set; }
    }
}

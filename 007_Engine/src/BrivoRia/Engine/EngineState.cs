namespace BrivoRia.Engine
{
    /// <summary>
    /// Состояние Morpher
    /// </summary>
    public enum EngineState
    {
        /// <summary>
        /// Awaiting means the worker thread has drained the queue and exited.
        /// </summary>
        Awaiting,
        IsBusy,
    }
}

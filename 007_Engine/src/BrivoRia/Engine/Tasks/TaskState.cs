/*
 * Task lifecycle; Canceling comes from Cancel, and Executed, Canceled and Error are final.
 */
namespace BrivoRia.Engine.Tasks
{
    /// <summary>
    /// Состояние задачи
    /// </summary>
    public enum TaskState
    {
        Awaiting,
        Preparing,
        Prepared,
        Executing,
        Executed,
        Canceling,
        Canceled,
        Error
    }
}

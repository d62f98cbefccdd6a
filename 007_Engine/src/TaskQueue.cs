/*
 * A queue of QueuedTask items that marks each task Awaiting as it is added.
 */
using BrivoRia.Engine.Tasks;
using System.Collections.Generic;

internal sealed class TaskQueue : Queue<QueuedTask>
{
    internal void EnqueueAwaiting(QueuedTask item)
    {
        base.Enqueue(item);
        item.GetTask().ChangeState(TaskState.Awaiting);
    }
}

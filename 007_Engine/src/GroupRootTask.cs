/*
 * Runs a chain of child tasks one after another as a single task, so tasks can be grouped into a
 * pipeline. The children sit in a TaskQueue created by the constructor. Execute walks that queue
 * in order, times each child and forwards the child's progress as this group's own state change.
 * Cancel cancels the group and then every queued child.
 */
using BrivoRia.Engine.Tasks;
using BrivoRia.Engine.EventArguments;
using BrivoRia.Core.Helpers;
using log4net;

/// <summary>
/// Выполняет таски из очереди
/// Класс используется для связывания тасков в пайплайны
/// </summary>
internal sealed class GroupRootTask : BaseTask<string>
{
    private TaskQueue taskCollection;

    public GroupRootTask()
        : base()
    {
        this.SetTaskQueue(new TaskQueue());
    }

    private static readonly ILog logger = LogManager.GetLogger("EngineTaskAggregatorTask");

    public override void Cancel()
    {
        base.Cancel();
        foreach (var queuedTask in this.GetTaskQueue())
        {
            queuedTask.GetTask().Cancel();
        }
    }

    protected override TaskWorkResult Execute(string taskData)
    {
        // Enumerating the queue does not dequeue, so the children stay queued after the run.
        foreach (var queuedTask in this.GetTaskQueue())
        {
            // This check runs before each child, so a cancel takes effect between children and
            // returns an empty result.
            if (this.CancelationPending)
            {
                return TaskWorkResult.Empty;
            }
            using (PerformanceMeter pm = new PerformanceMeter(string.Format("Executing engine task '{0}'", queuedTask.GetDisplayName()), logger))
            {
                // The handler is attached only around this child's run, so only the running
                // child's progress is relayed.
                queuedTask.GetTask().StateChanged += this.RelayTaskState;
                TaskWorkResult result = queuedTask.GetTask().Execute(queuedTask.GetTaskArgument());
                queuedTask.GetTask().StateChanged -= this.RelayTaskState;

                // The first error ends the chain and is returned unchanged, and the remaining
                // children do not run.
                if (result.TaskState == TaskState.Error)
                {
                    return result;
                }
            }
        }
        return TaskWorkResult.Empty;
    }

    public TaskQueue GetTaskQueue()
    {
        return this.taskCollection;
    }

    private void SetTaskQueue(TaskQueue value)
    {
        this.taskCollection = value;
    }

    private void RelayTaskState(object sender, TaskStateChangedEventArgs e)
    {
        // Keeps the child's percentage, data and marquee flag but reports this group's current
        // state instead of the child's state.
        this.OnStateChanged(new TaskStateChangedEventArgs(e.Persentage, this.GetCurrentState(), e.Data, e.IsMarqueeProgress));
    }
}

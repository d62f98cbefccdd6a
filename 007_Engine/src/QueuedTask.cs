/*
 * Pairs a task with the argument it will be given, a display name and a sequence number.
 * GroupRootTask passes the argument to the task's Execute and puts the display name in its timing
 * label.
 */
using BrivoRia.Engine.Tasks;

internal sealed class QueuedTask
{
    private BaseTask task;
    private object taskData;
    private string taskName;
    private long id;

    public QueuedTask(BaseTask task, object taskData, string taskName, long id)
    {
        this.SetTask(task);
        this.SetTaskArgument(taskData);
        this.SetDisplayName(taskName);
        this.SetSequenceNumber(id);
    }

    public BaseTask GetTask()
    {
        return this.task;
    }

    private void SetTask(BaseTask value)
    {
        this.task = value;
    }

    public object GetTaskArgument()
    {
        return this.taskData;
    }

    private void SetTaskArgument(object value)
    {
        this.taskData = value;
    }

    public string GetDisplayName()
    {
        return this.taskName;
    }

    private void SetDisplayName(string value)
    {
        this.taskName = value;
    }

    public long GetSequenceNumber()
    {
        return this.id;
    }

    /// <summary>
    /// This is the only setter callers can reach; the other values are fixed once the object is
    /// constructed.
    /// </summary>
    public void SetSequenceNumber(long value)
    {
        this.id = value;
    }
}

/*
 * Read-only name and handler of a running or queued item, as listed by GetTaskDescriptors; the
 * handler can be passed to CancelTask.
 */
namespace BrivoRia.Engine
{
    public sealed class TaskDescriptor
    {
        private string _name;
        private long _handler;

        public TaskDescriptor(string name, long handler)
        {
            Name = name;
            Handler = handler;
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public long Handler
        {
            get { return _handler; }
            private set { _handler = value; }
        }
    }
}

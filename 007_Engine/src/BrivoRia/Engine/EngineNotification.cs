/*
 * Immutable pair of a task state and task name, both set only through the constructor.
 */
using BrivoRia.Engine.Tasks;

namespace BrivoRia.Engine
{
    /// <summary>
    /// Обьект, несущий в себе сообщение о поступлении сообщения от движка
    /// </summary>
    public class EngineNotification
    {
        private TaskState _state;
        private string _taskName;

        public EngineNotification(TaskState state, string taskName)
        {
            State = state;
            TaskName = taskName;
        }

        public TaskState TaskState
        {
            get { return _state; }
        }

        /// <summary>
        /// Write-only, used only by the constructor; TaskState reads the same field.
        /// </summary>
        private TaskState State
        {
            set { _state = value; }
        }

        public string TaskName
        {
            get { return _taskName; }
            private set { _taskName = value; }
        }
    }
}

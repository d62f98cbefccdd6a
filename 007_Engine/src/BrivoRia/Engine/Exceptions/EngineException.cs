/*
 * Exception tied to a task name; the message places that name in square brackets followed by the
 * given text.
 */
using System;

namespace BrivoRia.Engine.Exceptions
{
    /// <summary>
    /// Исключение, специфичное для Morpher
    /// </summary>
    public class EngineException : Exception
    {
        private string _taskName;

        public EngineException(string taskName, string message)
            : base(string.Format("Ошибка в процессе исполнения задачи [{0}]: {1}", taskName, message))
        {
            TaskName = taskName;
        }

        public string TaskName
        {
            get { return _taskName; }
            private set { _taskName = value; }
        }
    }
}

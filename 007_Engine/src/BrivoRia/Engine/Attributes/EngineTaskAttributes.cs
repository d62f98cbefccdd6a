/*
 * Three attributes that each carry a task name, fixed at construction and read back through
 * TaskName. Two mark classes and one marks methods, and they differ in whether they may repeat and
 * whether subclasses inherit them.
 */
using System;

namespace BrivoRia.Engine.Attributes
{
    /// <summary>
    /// A class may carry only one, and a subclass does not inherit it from its base.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class EngineTaskAttribute : Attribute
    {
        private string _taskName;

        public EngineTaskAttribute(string taskName)
        {
            this._taskName = taskName;
        }

        public string TaskName
        {
            get { return this._taskName; }
        }
    }
}

namespace BrivoRia.Engine.Attributes
{
    /// <summary>
    /// A method may carry several, one per task name, and overriding methods inherit them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class EngineTaskCallBackMethodAttribute : Attribute
    {
        private string _taskName;

        public EngineTaskCallBackMethodAttribute(string taskName)
        {
            this._taskName = taskName;
        }

        public string TaskName
        {
            get { return this._taskName; }
        }
    }
}

namespace BrivoRia.Engine.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class EngineTaskDataAttribute : Attribute
    {
        private string _taskName;

        public EngineTaskDataAttribute(string taskName)
        {
            this._taskName = taskName;
        }

        public string TaskName
        {
            get { return this._taskName; }
        }
    }
}

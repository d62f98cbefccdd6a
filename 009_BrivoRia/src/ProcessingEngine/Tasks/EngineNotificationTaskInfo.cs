/*
 * Holds, for one named task, at most one callback delegate per task state, registered once and
 * looked up later by state.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    #region EngineNotificationTaskInfo

    public class EngineNotificationTaskInfo
    {
        #region Ctor & Dtor

        public EngineNotificationTaskInfo(string taskName)
        {
            TaskName = taskName;
        }
        #endregion

        #region Properties

        public string TaskName { get; private set; }
        /// <summary>
        /// Keyed by state, so each state maps to a single delegate.
        /// </summary>
        private Dictionary<TaskState, Delegate> delegates = new Dictionary<TaskState, Delegate>();

        #endregion

        #region Methods
        /// <summary>
        /// The first registration for a state wins: returns the delegate when stored, or null when
        /// the state already has one or the delegate is null.
        /// </summary>
        public Delegate AddTaskStateDelegate(TaskState taskState, Delegate taskDelegate)
        {
            if (!delegates.ContainsKey(taskState) && taskDelegate != null)
            {
                delegates.Add(taskState, taskDelegate);
                return taskDelegate;
            }
            return null;
        }

        /// <summary>
        /// Returns null when no delegate is registered for the state.
        /// </summary>
        public Delegate GetDelegatForTaskState(TaskState taskState)
        {
            if (delegates.ContainsKey(taskState))
                return delegates[taskState];
            return null;
        }

        public bool ContainsKey(TaskState taskState)
        {
            return delegates.ContainsKey(taskState);
        }
        #endregion
    }
    #endregion
}

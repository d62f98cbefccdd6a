/*
 * Event data for a task's state or progress change. Percentage, state, progress data and the
 * indeterminate flag are fixed at construction. TaskName and Handler stay publicly settable so
 * that the engine can stamp them before forwarding the event to its subscribers.
 */
using System;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.Engine.EventArguments
{
    public class TaskStateChangedEventArgs : EventArgs
    {
        private int _persentage;
        private TaskState _state;
        private TaskProgressData _data;
        private bool _isMarqueeProgress;

        /// <summary>
        /// BaseTask passes -1 when no percentage is reported, and it sets the indeterminate flag
        /// when the percentage is 0.
        /// </summary>
        public TaskStateChangedEventArgs(int persentage, TaskState state, TaskProgressData data, bool isMarqueeProgress)
        {
            Persentage = persentage;
            Data = data;
            IsMarqueeProgress = isMarqueeProgress;
            State = state;
        }

        public int Persentage
        {
            get { return _persentage; }
            private set { _persentage = value; }
        }

        public TaskState State
        {
            get { return _state; }
            private set { _state = value; }
        }

        public TaskProgressData Data
        {
            get { return _data; }
            private set { _data = value; }
        }

        public bool IsMarqueeProgress
        {
            get { return _isMarqueeProgress; }
            private set { _isMarqueeProgress = value; }
        }

        public string TaskName { get; set; }

        public long Handler { get; set; }
    }
}

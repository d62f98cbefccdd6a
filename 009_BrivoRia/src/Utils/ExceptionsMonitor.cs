/*
 * Collects log4net events of level Error and above into one shared monitor through a custom
 * appender. The monitor tracks whether it holds any errors and raises an event only when that
 * state flips. Clearing it empties the list and can flip the state back.
 */
using System;
using System.Collections.Generic;
using log4net.Appender;
using log4net.Core;

namespace BrivoRia.Utils
{
    public class ExceptionsMonitorAppender : AppenderSkeleton
    {
        readonly ExceptionsMonitor monitor;
        
        public ExceptionsMonitorAppender()
        {
            // Each appender log4net constructs binds to the single shared monitor.
            monitor = ExceptionsMonitor.Current;
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            // Warning, info and debug events are dropped, while Error, Fatal and higher levels are
            // kept.
            if (loggingEvent.Level < Level.Error)
                return;

            monitor.RegisterEvent(loggingEvent);
        }
    }

    public class ExceptionsMonitor
    {
        private ExceptionsMonitor()
        {
        }

        readonly List<LoggingEvent> events = new List<LoggingEvent>();

        static readonly ExceptionsMonitor instance;
        static ExceptionsMonitor()
        {
            instance = new ExceptionsMonitor();
        }

        public static ExceptionsMonitor Current 
        {
            get { return instance; } 
        }

        public event EventHandler MonitorStateChanged;

        public void OnMonitorStateChanged(EventArgs e)
        {
            if (MonitorStateChanged != null)
                MonitorStateChanged(this, e);
        }

        public ExceptionMonitorStates State { get; private set; }

        public void RegisterEvent(LoggingEvent @event)
        {
            events.Add(@event);
            CheckMonitorState();
        }

        public void ClearState()
        {
            events.Clear();
            CheckMonitorState();
        }

        public IEnumerable<LoggingEvent> GetEvents()
        {
            // Returns the live list rather than a copy, so later registrations show through.
            return events;
        }

        private void CheckMonitorState()
        {
            var newState = events.Count == 0 ? ExceptionMonitorStates.NoError : ExceptionMonitorStates.HasErrors;
            // Handlers run only on a transition; a second error arriving while already in the
            // error state raises nothing.
            if (newState == State)
                return;
            State = newState;
            OnMonitorStateChanged(EventArgs.Empty);
        }
    }
}

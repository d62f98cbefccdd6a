/*
 * Routes the engine's task-state notifications to handlers registered per task name and per state.
 * The constructor subscribes to DMController.Engine.CurrentTaskStateChanged, and each event
 * forwards the task name and new state to EngineNotification. EngineNotification looks the pair up
 * in the delegates table and invokes the matching handler, if there is one. Callers build that
 * table by replacing it whole, reading it back, or adding and removing entries one task name at a
 * time. Dispose removes the engine subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.Core;

namespace BrivoRia.Controls
{
    /// <summary>
    /// Listens to the engine's task-state changes and calls, with no arguments, the handler
    /// registered for the task name and state.
    /// </summary>
    public class CatchTaskResultControl : ProductMatch.Common.UI.Controls.BaseUserControl
    {
        /// <summary>
        /// Keyed by task name; each value holds that task's handlers keyed by task state.
        /// </summary>
        Dictionary<string, ProcessingEngine.Tasks.EngineNotificationTaskInfo> delegates = new Dictionary<string, ProcessingEngine.Tasks.EngineNotificationTaskInfo>();
        public CatchTaskResultControl()
        {
            InitializeComponent();
            DMController.Engine.CurrentTaskStateChanged += new EventHandler<BrivoRia.Engine.EventArguments.TaskStateChangedEventArgs>(CurrentTaskStateChanged);
        }

        void CurrentTaskStateChanged(object sender, BrivoRia.Engine.EventArguments.TaskStateChangedEventArgs e)
        {
            EngineNotification(e.TaskName, e.State);
        }

        public void EngineNotification(string taskName, BrivoRia.Engine.Tasks.TaskState notificationType)
        {
            // Both lookups must succeed, so a task with no entry, or an entry without a handler
            // for this state, is ignored.
            if (delegates.ContainsKey(taskName) && delegates[taskName].ContainsKey(notificationType))
            {
                // DynamicInvoke is called with no arguments, so a stored handler that expects
                // parameters fails here.
                delegates[taskName].GetDelegatForTaskState(notificationType).DynamicInvoke();
            }
        }
        public void SetDelegates(Dictionary<string, ProcessingEngine.Tasks.EngineNotificationTaskInfo> newDelegates)
        {
            // The caller's dictionary is stored as is, so later AddDelegates or RemoveDelegates
            // calls also change the caller's instance.
            delegates = newDelegates;
        }

        public Dictionary<string, ProcessingEngine.Tasks.EngineNotificationTaskInfo> GetDelegates()
        {
            // Returns the live table, not a copy, so edits by the caller take effect here.
            return delegates;
        }
        public void AddDelegates(string taskName, ProcessingEngine.Tasks.EngineNotificationTaskInfo eventReactions)
        {
            // The first registration for a name wins; a later call with the same name is ignored
            // rather than replacing it.
            if (!delegates.ContainsKey(taskName))
            {
                delegates.Add(taskName, eventReactions);
            }
        }
        public void RemoveDelegates(string taskName)
        {
            // Removing a name that is not registered does nothing.
            if (delegates.ContainsKey(taskName))
            {
                delegates.Remove(taskName);
            }

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the constructor's subscription and the engine stops calling a disposed control.
                DMController.Engine.CurrentTaskStateChanged -= new EventHandler<BrivoRia.Engine.EventArguments.TaskStateChangedEventArgs>(CurrentTaskStateChanged);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CatchTaskResultControl";
            this.Size = new System.Drawing.Size(150, 17);
            this.ResumeLayout(false);
        }
    }
}

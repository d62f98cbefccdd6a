/*
 * Shows one progress row per engine task and keeps the rows current while the engine runs. On load
 * it builds rows from the engine's task descriptors, subscribes to engine events and starts a
 * background loop. State-change events only record the latest values per task handler in a locked
 * dictionary, and the loop copies them onto the rows on the UI thread about every 200 ms. Newly
 * enqueued tasks get rows appended below the existing ones. Closing is refused while the engine is
 * busy; once the engine returns to Awaiting the form closes itself, unsubscribes and stops the
 * loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.Engine;
using BrivoRia.Engine.EventArguments;
using BrivoRia.Engine.Tasks;
using DevExpress.XtraEditors;

namespace BrivoRia.Frames.ProgressFrame
{
    public partial class ProgressFrame : XtraForm
    {
        #region Private Fields

        /// <summary>
        /// Rows in creation order; each is matched to engine data by its Handler, and a handler
        /// gets at most one row.
        /// </summary>
        private readonly List<TaskProgressControl> controls = new List<TaskProgressControl>();
        
        /// <summary>
        /// Latest reported state per task handler, written by the state-change handler and read by
        /// the refresh action, both under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<long, ProgressState> progresses = new Dictionary<long, ProgressState>();

        private BackgroundWorker worker = new BackgroundWorker();

        #endregion

        #region .ctor
        public ProgressFrame()
        {
            InitializeComponent();
        }
        #endregion

        #region Support Methods

        /// <summary>
        /// Creates a fresh worker on each start; cancellation support must be enabled or the
        /// CancelAsync call in StopRefresh would throw.
        /// </summary>
        private void StartRefresh()
        {
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Requests cancellation, stops each row's statistics timer, then pumps messages until the
        /// worker ends. The pumping matters because the worker may be blocked in Invoke waiting for
        /// this UI thread, and only once that call is processed can it return to its loop check and
        /// exit.
        /// </summary>
        private void StopRefresh()
        {
            worker.CancelAsync();

            foreach (var taskProgressControl in controls)
            {
                taskProgressControl.Close();
            }

            while(worker.IsBusy)
            {
                Application.DoEvents();
            }
        }
        #endregion

        #region Handlers
        private void ProgressFrame_Load(object sender, EventArgs e)
        {
            // Clears state left from an earlier showing before the event subscriptions below can
            // add to it.
            progresses.Clear();

            SetProgressControls(DMController.Engine.GetTaskDescriptors());

            DMController.Engine.CurrentTaskStateChanged += Engine_CurrentTaskStateChanged;
            DMController.Engine.TaskEnqueued += Engine_TaskEnqueued;
            DMController.Engine.EngineStateChanged += Engine_EngineStateChanged;
            
            StartRefresh();
        }

        private void Engine_EngineStateChanged(object sender, EventArgs e)
        {
            // Invoke runs Close on the form's thread; with the engine now Awaiting, FormClosing
            // takes its unsubscribe-and-stop branch instead of refusing.
            if (DMController.Engine.State == EngineState.Awaiting)
            {
                Invoke(new Action(Close));
            }
        }

        private void Engine_TaskEnqueued(object sender, EventArgs e)
        {
            Invoke(new Action(() => SetProgressControls(DMController.Engine.GetTaskDescriptors())));
        }

        /// <summary>
        /// Appends a row for each descriptor whose handler has no row yet, so calling again with
        /// the full descriptor list adds only new tasks. Rows stack from the current client height
        /// with a 10-pixel gap; e.g. starting at height 0 with 122-pixel rows, the first sits at 0,
        /// the second at 132, and top ends at 264.
        /// </summary>
        private void SetProgressControls(IEnumerable<TaskDescriptor> descriptors)
        {
            int top = ClientSize.Height;

            foreach (var taskDescriptor in descriptors)
            {
                if (controls.Find(c => c.Handler == taskDescriptor.Handler) == null)
                {
                    var control = new TaskProgressControl()
                    {
                        Handler = taskDescriptor.Handler,
                        TaskName = taskDescriptor.Name
                    };

                    control.CancelationPending += control_CancelationPending;

                    Controls.Add(control);
                    controls.Add(control);
                    control.Location = new Point(0, top);
                    top += control.Height + 10;

                    if (ClientSize.Width < control.Width)
                    {
                        ClientSize = new Size(control.Width, ClientSize.Height);
                    }

                    // Sets the client area to the row width and to the running top, which includes
                    // the trailing gap below the last row.
                    ClientSize = new Size(control.Width, top);
                }
            }
        }

        /// <summary>
        /// Forwards a row's Cancel click to the engine using that row's handler.
        /// </summary>
        private void control_CancelationPending(object sender, CancelationPendingEventArgs e)
        {
            DMController.Engine.CancelTask(e.TaskHandler);
        }

        private void Engine_CurrentTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            // Creates the entry on the first event for a handler and then overwrites all four
            // values, so only the most recent report survives until the next refresh.
            lock (progresses)
            {
                if (!progresses.ContainsKey(e.Handler))
                {
                    progresses.Add(e.Handler, new ProgressState());
                }

                progresses[e.Handler].IsMarqueeProgress = e.IsMarqueeProgress;
                progresses[e.Handler].Data = e.Data;
                progresses[e.Handler].State = e.State;
                progresses[e.Handler].Percentage = e.Persentage;
            }
        }

        #endregion

        private void ProgressFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While busy, closing is always refused; answering Yes only asks the engine to cancel
            // each row's task, and the form then closes through Engine_EngineStateChanged once the
            // engine reaches Awaiting.
            if (DMController.Engine.State == EngineState.IsBusy)
            {
                if (XtraMessageBox.Show(this, "All tasks has been canceled. Do you want to proceed?", "Warning",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    foreach (var taskProgressControl in controls)
                    {
                        DMController.Engine.CancelTask(taskProgressControl.Handler);
                    }
                }

                e.Cancel = true;
            }
            else
            {
                // Unsubscribes first so engine events stop reaching this form's handlers before
                // the refresh loop is wound down.
                DMController.Engine.EngineStateChanged -= Engine_EngineStateChanged;
                DMController.Engine.CurrentTaskStateChanged -= Engine_CurrentTaskStateChanged;
                DMController.Engine.TaskEnqueued -= Engine_TaskEnqueued;
                StopRefresh();
            }
        }

        /// <summary>
        /// Runs on the worker thread until cancellation is requested.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!worker.CancellationPending)
            {
                // Touches controls, so it is run on the UI thread; handlers with no matching row
                // keep their state and are retried on later passes.
                Action action = () =>
                {
                    lock (progresses)
                    {
                        foreach (var handler in progresses.Keys)
                        {
                            var taskProgressControl = controls.Find(co => co.Handler == handler);
                            if (taskProgressControl != null)
                            {
                                ProgressState state = progresses[handler];
                                taskProgressControl.SetProgress(state.Data, state.State, state.Percentage, state.IsMarqueeProgress);
                            }
                        }
                    }
                };

                Invoke(action);

                // Four 50 ms sleeps give roughly 200 ms between refreshes.
                for (int i = 0; i < 4; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
            }
        }

        #region Nested Classes

        /// <summary>
        /// Mutable snapshot of the last report for one handler, overwritten in place by each
        /// state-change event.
        /// </summary>
        private class ProgressState
        {
            public TaskProgressData Data { get; set; }
            public int Percentage { get; set; }
            public TaskState State { get; set; }
            public bool IsMarqueeProgress { get; set; }

            public int AllCountItems { get; set; }
            public int ProcessedCountItems { get; set; }
        }

        #endregion
    }
}

/*
 * Displays one task's progress row: name, stage text, status icon, a percentage bar or an
 * indeterminate marquee, a cancel button, and in percentage mode an extra panel with time
 * remaining, items processed and speed. SetProgress, called by the owning frame, updates the
 * visible parts at once and stores its values in Data. A one-second timer then reads Data to
 * estimate speed and remaining time. Clicking Cancel raises CancelationPending with the row's
 * Handler, and Close stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.Properties;


namespace BrivoRia.Frames.ProgressFrame
{
    public partial class TaskProgressControl : UserControl
    {
        /// <summary>
        /// Number of speed samples kept for the moving average; at one tick per second this spans
        /// about the last 20 seconds.
        /// </summary>
        private const int ApproximateCountElements = 20;

        /// <summary>
        /// Speed samples in items per second, oldest first, trimmed to ApproximateCountElements.
        /// </summary>
        private readonly List<double> historySpeeds = new List<double>();
        /// <summary>
        /// Latest values passed to SetProgress, read by the timer tick; IsLoadData is set only by
        /// SetProgress, and the tick does nothing until it is true.
        /// </summary>
        private ProgressBarData Data;

        public event EventHandler<CancelationPendingEventArgs> CancelationPending;

        public TaskProgressControl()
        {
            InitializeComponent();

            StatisticTimer.Start();

            Data = new ProgressBarData();
        }

        public string TaskName
        {
            get { return TaskNameLabel.Text; }
            set { TaskNameLabel.Text = value; }
        }
        /// <summary>
        /// Engine task identifier; the frame matches state reports and cancellation requests to
        /// rows by it.
        /// </summary>
        public Int64 Handler { get; set; }

        /// <summary>
        /// Marquee mode hides the percentage bar and the statistics panel, and sets the parent to
        /// 111 pixels high instead of 167. The switch writes a fixed stage text into the caller's
        /// data object for every state except Executing, which keeps the reported stage; the bar
        /// follows percentage only when Executing with a percentage bar.
        /// </summary>
        public void SetProgress(TaskProgressData data, TaskState state, int percentage, bool isMarqueeProgress)
        {
            MarqueeProgressBar.Visible = isMarqueeProgress;
            ProgressBarControl.Visible = !MarqueeProgressBar.Visible;
            AdditionInfoPanel.Visible = !isMarqueeProgress;

            Parent.Height = isMarqueeProgress ? 111 : 167;         

            switch (state)
            {
                case TaskState.Awaiting:
                    {
                        data.Stage = "Awaiting for execution.";
                    }
                    break;
                case TaskState.Executing:
                    {
                        PictureEdit.Image = Resources.play;
                        if (!isMarqueeProgress)
                            ProgressBarControl.Position = percentage;
                    }
                    break;
                case TaskState.Executed:
                    {
                        // Finishing forces the bar to 100 and disables Cancel, whatever percentage
                        // was passed.
                        data.Stage = "Finished.";
                        Cancel.Enabled = false;
                        PictureEdit.Image = Resources.apply1;
                        ProgressBarControl.Visible = true;
                        MarqueeProgressBar.Visible = true;
                        ProgressBarControl.Position = 100;
                    }
                    break;
                case TaskState.Canceling:
                    {
                        data.Stage = "Canceling..";
                        Cancel.Enabled = false;
                        PictureEdit.Image = Resources.stop;
                    }
                    break;
                case TaskState.Canceled:
                    {
                        data.Stage = "Canceled.";
                    }
                    break;
                case TaskState.Error:
                    {
                        data.Stage = "Error.";
                        Cancel.Enabled = false;
                        PictureEdit.Image = Resources.delete;
                    }
                    break;
            }

            // Null or blank stage text shows as three dots.
            StageLabel.Text = String.IsNullOrWhiteSpace(data.Stage) ? @"..." : data.Stage;
            Data.IsLoadData = true;
            Data.Data = data;
            Data.IsMarqueeProgress = isMarqueeProgress;
            Data.Percentage = percentage;
            Data.State = state;
        }

        #region Handlers

        private void Cancel_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (CancelationPending != null)
            {
                CancelationPending.Invoke(this, new CancelationPendingEventArgs(Handler));
            }
        }

        /// <summary>
        /// Estimates only while executing in percentage mode with some progress made. Speed is
        /// processed items over seconds since Data.StartTime, and the remaining time uses the
        /// average of the kept samples; e.g. 400 of 1000 items at an average of 20 items/s gives
        /// 600 / 20 = 30 s, shown as About 30 second(s).
        /// </summary>
        private void statisticTimer_Tick(object sender, EventArgs e)
        {
            if (Data.IsLoadData && !Data.IsMarqueeProgress && Data.State == TaskState.Executing && Data.Percentage > 0 && Data.Data.ProcessedItemsCount > 0)
            {
                double totalSeconds = (DateTime.UtcNow - Data.StartTime).TotalSeconds;
                double speed = Data.Data.ProcessedItemsCount / totalSeconds;
                
                historySpeeds.Add(speed);

                if (historySpeeds.Count > ApproximateCountElements)
                {
                    // Drops the oldest samples so at most ApproximateCountElements remain.
                    historySpeeds.RemoveRange(0, historySpeeds.Count - ApproximateCountElements);
                }

                var remainTimeSpan = TimeSpan.FromSeconds((Data.Data.AllItemsCount - Data.Data.ProcessedItemsCount) / historySpeeds.Average());

                // Hours, Minutes and Seconds are TimeSpan components, so the format picks the
                // largest nonzero unit and shows each part separately; e.g. 90 s has Minutes 1 and
                // Seconds 30.
                if (remainTimeSpan.Hours > 0)
                {
                    TimeRemainLabel.Text = String.Format("About {0:%h} hour(s) {0:%m} minute(s) {0:%s} second(s)",
                                                         remainTimeSpan);

                }
                else if (remainTimeSpan.Minutes > 0)
                {
                    TimeRemainLabel.Text = String.Format("About {0:%m} minute(s) {0:%s} second(s)",
                                                         remainTimeSpan);
                }
                else
                {
                    TimeRemainLabel.Text = String.Format("About {0:%s} second(s)",
                                                         remainTimeSpan);
                }

                if (Data.Data.AllItemsCount > 0)
                {
                    ItemsRemainLabel.Text = String.Format("{0} (from {1})", Data.Data.ProcessedItemsCount, Data.Data.AllItemsCount);
                    // The speed shown is the latest sample truncated to an integer, not the
                    // average used for the time estimate.
                    SpeedLabel.Text = String.Format("{0} Record/Sec", (int) speed);
                }
            }
        }

        private void TaskProgressControl_Load(object sender, EventArgs e)
        {
            Parent.Height = 111;
        }

        #endregion

        /// <summary>
        /// Stops the statistics timer so no further estimates are computed; the frame calls this on
        /// each row when it stops refreshing.
        /// </summary>
        public void Close()
        {
            StatisticTimer.Stop();
        }
    }
}

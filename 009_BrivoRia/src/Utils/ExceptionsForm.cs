/*
 * Lists the logging events held by ExceptionsMonitor.Current, one line each, and shows the full
 * text of the selected event below. The list is read when the form is built and again after Clear,
 * which empties the monitor's store and then re-reads it. Events logged while the form is open
 * appear only after such a re-read.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Utils
{
    /// <summary>
    /// The errors the application logged since start (or since the list was cleared), newest last.
    /// </summary>
    public class ExceptionsForm : XtraForm
    {
        private readonly ListBox EventsListBox;
        private readonly MemoEdit DetailsMemoEdit;

        public ExceptionsForm()
        {
            EventsListBox = new ListBox { Dock = DockStyle.Top, Height = 160, IntegralHeight = false };
            DetailsMemoEdit = new MemoEdit { Dock = DockStyle.Fill };
            DetailsMemoEdit.Properties.ReadOnly = true;
            var clearButton = new SimpleButton { Text = "Clear", Dock = DockStyle.Bottom };
            clearButton.Click += ClearButton_Click;
            // Controls added later dock first. So the button takes the bottom, the list takes the
            // top, and the memo, added first, fills what is left.
            Controls.Add(DetailsMemoEdit);
            Controls.Add(EventsListBox);
            Controls.Add(clearButton);
            EventsListBox.SelectedIndexChanged += EventsListBox_SelectedIndexChanged;
            ClientSize = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Application errors";
            FillEvents();
        }

        private void FillEvents()
        {
            EventsListBox.Items.Clear();
            // The events are copied into a list before the loop, so the loop walks a snapshot.
            foreach (var loggingEvent in ExceptionsMonitor.Current.GetEvents().ToList())
            {
                EventsListBox.Items.Add(new EventItem(loggingEvent));
            }
            // Refilling drops the selection, so the old details are cleared with it.
            DetailsMemoEdit.Text = string.Empty;
        }

        private void EventsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = EventsListBox.SelectedItem as EventItem;
            // With no selection, for example right after a refill, the details box is emptied.
            DetailsMemoEdit.Text = item == null ? string.Empty : item.Details;
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            ExceptionsMonitor.Current.ClearState();
            FillEvents();
        }

        /// <summary>
        /// The ListBox shows ToString, giving a short row of time, level and message; Details adds
        /// the date, the logger name and the exception text.
        /// </summary>
        private class EventItem
        {
            private readonly log4net.Core.LoggingEvent loggingEvent;

            public EventItem(log4net.Core.LoggingEvent loggingEvent)
            {
                this.loggingEvent = loggingEvent;
            }

            public string Details
            {
                get
                {
                    return string.Format("{0} {1} {2}\r\n{3}\r\n{4}", loggingEvent.TimeStamp, loggingEvent.Level, loggingEvent.LoggerName,
                        loggingEvent.RenderedMessage, loggingEvent.GetExceptionString());
                }
            }

            public override string ToString()
            {
                // "T" is the long time pattern, so the row shows the time of day without the date.
                return string.Format("{0:T} {1}: {2}", loggingEvent.TimeStamp, loggingEvent.Level, loggingEvent.RenderedMessage);
            }
        }
    }
}

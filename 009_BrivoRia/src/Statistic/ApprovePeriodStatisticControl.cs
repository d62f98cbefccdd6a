/*
 * Shows a line chart of new, modified and approved counts over time for the current project,
 * either for all users or only for the current user, as chosen in the radio group. Reload queries
 * the statistic service and passes the result to ShowStatistic on the UI thread, or empties the
 * chart when no project is open. Reload runs when the radio selection changes and when the engine
 * reports that the approve-all task has executed. TopicId names the help page for this control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Statistic
{
    public partial class ApprovePeriodStatisticControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        public ApprovePeriodStatisticControl()
        {
            InitializeComponent();
        }

        public void Reload()
        {
            using (var service = ServiceFactory.CreateStatisticService())
            {
                if (Session.Current.CurrentProject != null)
                {
                    // Index 1 is the second radio item, 'only for current user'; index 0, the
                    // designer default, asks for all users.
                    var useOnlyCurrentuser = StatisticModeRadioGroup.SelectedIndex == 1;
                    var matchingStatistic = service.GetPeriodApproveStatistic(useOnlyCurrentuser);
                    // The data is fetched on the calling thread, which may be an engine thread,
                    // and only the chart update is marshalled to the UI thread.
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() => ShowStatistic(matchingStatistic)));
                    }
                    else
                    {
                        ShowStatistic(matchingStatistic);
                    }
                }
                else
                {
                    MethodInvoker clear = () =>
                    {
                        // Without a project the chart is emptied rather than left showing the
                        // previous project's points.
                        PeriodApproveStatisticChart.Series[0].Points.Clear();
                        PeriodApproveStatisticChart.Series[1].Points.Clear();
                        PeriodApproveStatisticChart.Series[2].Points.Clear();
                    };
                    if (InvokeRequired) Invoke(clear); else clear();
                }
            }
        }

        private void StatisticModeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            Reload();
        }

        private void ShowStatistic(PeriodApproveStatisticInfo matchingStatistic)
        {
            // Clearing first makes each reload replace the points instead of appending to them.
            // Indices 0, 1 and 2 follow the designer series order New, Modified, Approved, so
            // reordering the series there would swap the lines.
            PeriodApproveStatisticChart.Series[0].Points.Clear();
            PeriodApproveStatisticChart.Series[1].Points.Clear();
            PeriodApproveStatisticChart.Series[2].Points.Clear();

            // Each pair's key becomes the point's argument on the DateTime argument scale set in
            // the designer, and its value becomes the Y value.
            PeriodApproveStatisticChart.Series[0].Points.AddRange(matchingStatistic.NewStatistic
                .Select(s => new DevExpress.XtraCharts.SeriesPoint(s.Key, s.Value)).ToArray());
            PeriodApproveStatisticChart.Series[1].Points.AddRange(matchingStatistic.ModifiedStatistic
                .Select(s => new DevExpress.XtraCharts.SeriesPoint(s.Key, s.Value)).ToArray());
            PeriodApproveStatisticChart.Series[2].Points.AddRange(matchingStatistic.ApprovedStatistic
                .Select(s => new DevExpress.XtraCharts.SeriesPoint(s.Key, s.Value)).ToArray());
        }

        public void EngineNotification(EngineNotification notification)
        {
            var actualState = notification.TaskState;
            // Only an executed task with exactly this name triggers a reload; other tasks and
            // other states are ignored.
            if (actualState == TaskState.Executed)
            {
                switch (notification.TaskName)
                {
                    case "Approve all selected records":
                        Reload();
                        break;
                }
            }
        }

        public string TopicId
        {
            get { return @"approved-items-in-time.html"; }
        }
    }
}

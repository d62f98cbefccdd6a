/*
 * Draws a pie of the project's record counts by approval state. ReloadData reads the counts from
 * the statistic service on the calling thread, then draws them on the UI thread, going through
 * Invoke when it is called from another thread.
 */
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using DevExpress.XtraCharts;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Statistic
{
    /// <summary>
    /// The project's records by approval state: new, modified and approved.
    /// </summary>
    public class ApproveStatisticControl : BaseUserControl
    {
        private ChartControl ApproveStatisticChart;

        public ApproveStatisticControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the chart for the current project; with no project open the points are cleared.
        /// </summary>
        public override void ReloadData()
        {
            // Stays null when no project is open, which ShowStatistic treats as "clear only".
            ApproveStatisticInfo statistic = null;
            if (Session.Current.CurrentProject != null)
            {
                using (IStatisticService service = ServiceFactory.CreateStatisticService())
                {
                    statistic = service.GetApproveStatistic();
                }
            }
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowStatistic(statistic)));
            }
            else
            {
                ShowStatistic(statistic);
            }
        }

        private void ShowStatistic(ApproveStatisticInfo statistic)
        {
            // Uses the single series added in InitializeComponent. Its old points are removed
            // before the three new ones are added.
            var series = ApproveStatisticChart.Series[0];
            series.Points.Clear();
            if (statistic == null)
            {
                return;
            }
            series.Points.Add(new SeriesPoint("New", statistic.NewRecordCount));
            series.Points.Add(new SeriesPoint("Modified", statistic.ModifiedRecordCount));
            series.Points.Add(new SeriesPoint("Approved", statistic.ApprovedRecordCount));
        }

        /// <summary>
        /// The legend pattern shows each slice's argument and its value without decimals, for
        /// example "Approved: 1,204" in an English culture.
        /// </summary>
        private void InitializeComponent()
        {
            ApproveStatisticChart = new ChartControl();
            SuspendLayout();
            ApproveStatisticChart.Dock = DockStyle.Fill;
            ApproveStatisticChart.Name = "ApproveStatisticChart";
            ApproveStatisticChart.Series.Add(new Series("Records", ViewType.Pie) { LegendTextPattern = "{A}: {V:N0}" });
            Controls.Add(ApproveStatisticChart);
            Name = "ApproveStatisticControl";
            Size = new System.Drawing.Size(560, 414);
            ResumeLayout(false);
        }
    }
}

/*
 * Draws three daily line series of categorization counts. A StatisticWindowCaption on top holds
 * the chosen data sets, the chosen definitions and the two use-all flags, and each of its change
 * events stores one of them and calls ReloadData. ReloadData fetches the period statistic with
 * those four settings on the calling thread, then redraws on the UI thread. Each of the three
 * daily count maps becomes one series, with one point per date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using DevExpress.XtraCharts;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Statistic
{
    /// <summary>
    /// Categorization results per day (with primary, without primary, not harmonized) for the data
    /// sets and definitions chosen in the caption.
    /// </summary>
    public class MatchingPeriodSatisticControl : BaseUserControl
    {
        private ChartControl MatchingStatisticChart;
        private StatisticWindowCaption statisticWindowCaption;

        public MatchingPeriodSatisticControl()
        {
            InitializeComponent();

            // These empty lists, with both use-all flags set, are the start state until the
            // caption reports a change.
            DataSources = new List<Guid>();
            Definitions = new List<Guid>();
            UseAllDataSets = true;
            UseAllDefinitions = true;

            // The setting is stored before ReloadData, so the fetch uses it.
            statisticWindowCaption.DataSourceSelectionChanged += (sender, e) => { DataSources = statisticWindowCaption.SelectedDataSets; ReloadData(); };
            statisticWindowCaption.DefinitionsSelectionChanged += (sender, e) => { Definitions = statisticWindowCaption.CheckedDefinitions; ReloadData(); };
            statisticWindowCaption.UseAllDataSetsSelectionChanged += (sender, e) => { UseAllDataSets = statisticWindowCaption.UseAllDataSetsChecked; ReloadData(); };
            statisticWindowCaption.UseAllDefinitionsSelectionChanged += (sender, e) => { UseAllDefinitions = statisticWindowCaption.UseAllDefinitionsChecked; ReloadData(); };
            // The caption does its own load handling when this control loads.
            Load += statisticWindowCaption.ParentControl_Load;
        }

        private List<Guid> DataSources { get; set; }

        private List<Guid> Definitions { get; set; }

        private bool UseAllDataSets { get; set; }

        private bool UseAllDefinitions { get; set; }

        /// <summary>
        /// Reloads the chart for the current project; with no project open the series are cleared.
        /// </summary>
        public override void ReloadData()
        {
            // Null when no project is open; ShowStatistic then only clears the series.
            PeriodMatchingStatisticInfo statistic = null;
            if (Session.Current.CurrentProject != null)
            {
                using (IStatisticService service = ServiceFactory.CreateStatisticService())
                {
                    statistic = service.GetPeriodMatchingStatistic(DataSources, Definitions, UseAllDataSets, UseAllDefinitions);
                }
            }
            // Only the drawing goes through Invoke. The service call has already finished on the
            // calling thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowStatistic(statistic)));
            }
            else
            {
                ShowStatistic(statistic);
            }
        }

        public void RefreshSourcesList()
        {
            statisticWindowCaption.RefreshSourcesList();
        }

        private void ShowStatistic(PeriodMatchingStatisticInfo statistic)
        {
            // All three series are cleared first, so a reload never keeps points from the previous
            // selection.
            foreach (Series series in MatchingStatisticChart.Series)
            {
                series.Points.Clear();
            }
            if (statistic == null)
            {
                return;
            }
            // Series order follows InitializeComponent: with primary, without primary, not harmonized.
            MatchingStatisticChart.Series[0].Points.AddRange(statistic.AttributesWithPrimary.Select(s => new SeriesPoint(s.Key, s.Value)).ToArray());
            // Each map entry becomes one point, with the date as argument and the count as value.
            // A date missing from a map gets no point in that series rather than a zero.
            MatchingStatisticChart.Series[1].Points.AddRange(statistic.AttributesWithoutPrimary.Select(s => new SeriesPoint(s.Key, s.Value)).ToArray());
            MatchingStatisticChart.Series[2].Points.AddRange(statistic.AttributesNonHarmonized.Select(s => new SeriesPoint(s.Key, s.Value)).ToArray());
        }

        /// <summary>
        /// The caption is 33 pixels high and docked on top, and the chart fills the rest. The
        /// series are date-scaled lines.
        /// </summary>
        private void InitializeComponent()
        {
            MatchingStatisticChart = new ChartControl();
            statisticWindowCaption = new StatisticWindowCaption();
            SuspendLayout();
            MatchingStatisticChart.Diagram = new XYDiagram();
            MatchingStatisticChart.Dock = DockStyle.Fill;
            MatchingStatisticChart.Name = "MatchingStatisticChart";
            MatchingStatisticChart.Series.Add(new Series("With Primary", ViewType.Line) { ArgumentScaleType = ScaleType.DateTime });
            MatchingStatisticChart.Series.Add(new Series("Without Primary", ViewType.Line) { ArgumentScaleType = ScaleType.DateTime });
            MatchingStatisticChart.Series.Add(new Series("Not Harmonized", ViewType.Line) { ArgumentScaleType = ScaleType.DateTime });
            statisticWindowCaption.Dock = DockStyle.Top;
            statisticWindowCaption.Name = "statisticWindowCaption";
            statisticWindowCaption.Height = 33;
            Controls.Add(MatchingStatisticChart);
            Controls.Add(statisticWindowCaption);
            Name = "MatchingPeriodSatisticControl";
            Size = new System.Drawing.Size(386, 157);
            ResumeLayout(false);
        }
    }
}

/*
 * Plots, for each day, the percentage of records that are categorized. A StatisticWindowCaption
 * docked on top holds the selection, and each of its four change events copies one setting into a
 * property and reloads. ReloadData queries the statistic service with those settings on the
 * calling thread and draws on the UI thread. Categorized means with primary plus without primary,
 * and the total also adds the not-harmonized count.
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
    /// The share of categorized records (with or without primary) per day, in percent, for the
    /// data sets and definitions chosen in the caption.
    /// </summary>
    public class CategorizationPercentageOverTimeControl : BaseUserControl
    {
        private ChartControl PercentageChart;
        private StatisticWindowCaption statisticWindowCaption;

        public CategorizationPercentageOverTimeControl()
        {
            InitializeComponent();

            // Until the caption reports a choice, the lists are empty and both use-all flags are
            // set.
            DataSources = new List<Guid>();
            Definitions = new List<Guid>();
            UseAllDataSets = true;
            UseAllDefinitions = true;

            // Each handler stores its setting before reloading, so the reload reads the new value.
            statisticWindowCaption.DataSourceSelectionChanged += (sender, e) => { DataSources = statisticWindowCaption.SelectedDataSets; ReloadData(); };
            statisticWindowCaption.DefinitionsSelectionChanged += (sender, e) => { Definitions = statisticWindowCaption.CheckedDefinitions; ReloadData(); };
            statisticWindowCaption.UseAllDataSetsSelectionChanged += (sender, e) => { UseAllDataSets = statisticWindowCaption.UseAllDataSetsChecked; ReloadData(); };
            statisticWindowCaption.UseAllDefinitionsSelectionChanged += (sender, e) => { UseAllDefinitions = statisticWindowCaption.UseAllDefinitionsChecked; ReloadData(); };
            // The caption's own load handling runs when this control loads.
            Load += statisticWindowCaption.ParentControl_Load;
        }

        private List<Guid> DataSources { get; set; }

        private List<Guid> Definitions { get; set; }

        private bool UseAllDataSets { get; set; }

        private bool UseAllDefinitions { get; set; }

        /// <summary>
        /// Reloads the chart for the current project; with no project open the series is cleared.
        /// </summary>
        public override void ReloadData()
        {
            // Stays null when no project is open; ShowStatistic then only clears the chart.
            PeriodMatchingStatisticInfo statistic = null;
            if (Session.Current.CurrentProject != null)
            {
                using (IStatisticService service = ServiceFactory.CreateStatisticService())
                {
                    statistic = service.GetPeriodMatchingStatistic(DataSources, Definitions, UseAllDataSets, UseAllDefinitions);
                }
            }
            // Only the drawing is marshaled to the UI thread. The service call has already run on
            // the calling thread.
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
            PercentageChart.Series[0].Points.Clear();
            if (statistic == null)
            {
                return;
            }
            // The days are the union of the keys of the three maps, in ascending order, so a day
            // found in only one map still gets a point.
            var days = statistic.AttributesWithPrimary.Keys
                .Union(statistic.AttributesWithoutPrimary.Keys)
                .Union(statistic.AttributesNonHarmonized.Keys)
                .OrderBy(day => day);
            foreach (var day in days)
            {
                // A missing day counts as 0. For example, 30 with primary, 10 without primary and
                // 40 not harmonized give 40 of 80, which plots as 50.
                int categorized = Count(statistic.AttributesWithPrimary, day) + Count(statistic.AttributesWithoutPrimary, day);
                int total = categorized + Count(statistic.AttributesNonHarmonized, day);
                // Days with a total of 0 are skipped, which also avoids a division by zero.
                if (total > 0)
                {
                    // Multiplying by 100.0 makes the division floating point; with integers alone,
                    // 40 / 80 would be 0.
                    PercentageChart.Series[0].Points.Add(new SeriesPoint(day, 100.0 * categorized / total));
                }
            }
        }

        /// <summary>
        /// Returns the count for the day, or 0 when the map has no entry for it.
        /// </summary>
        private static int Count(Dictionary<DateTime, int> counts, DateTime day)
        {
            int count;
            return counts.TryGetValue(day, out count) ? count : 0;
        }

        /// <summary>
        /// Builds one date-scaled line series, which ShowStatistic always fills as Series[0].
        /// </summary>
        private void InitializeComponent()
        {
            PercentageChart = new ChartControl();
            statisticWindowCaption = new StatisticWindowCaption();
            SuspendLayout();
            PercentageChart.Diagram = new XYDiagram();
            PercentageChart.Dock = DockStyle.Fill;
            PercentageChart.Name = "PercentageChart";
            PercentageChart.Series.Add(new Series("Categorized, %", ViewType.Line) { ArgumentScaleType = ScaleType.DateTime });
            statisticWindowCaption.Dock = DockStyle.Top;
            statisticWindowCaption.Name = "statisticWindowCaption";
            statisticWindowCaption.Height = 33;
            Controls.Add(PercentageChart);
            Controls.Add(statisticWindowCaption);
            Name = "CategorizationPercentageOverTimeControl";
            Size = new System.Drawing.Size(386, 157);
            ResumeLayout(false);
        }
    }
}

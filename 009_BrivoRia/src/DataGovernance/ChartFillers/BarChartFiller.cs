/*
 * Sets up bar charts that show a fixed number of bars at once and let the X axis scroll to the
 * rest. Subclasses supply the argument column, the bar count and the longest label length, and
 * TuneChartAppearance reads the series' DataTable to pick the visible range before sizing the axis
 * labels from that length.
 */
using BrivoRia.Core.Settings;
using DevExpress.XtraCharts;
using System.Data;
using System.Windows.Forms;

namespace BrivoRia.DataGovernance.ChartFillers
{
    internal abstract class BarChartFiller : ChartFiller
    {
        /// <summary>
        /// Bars visible at once; zero or less turns scrolling off.
        /// </summary>
        protected abstract int   ItemsOnScreen{ get; }
        protected abstract int       MaxXLabelWidth{get;set;}

        #region Constructors
        protected BarChartFiller( ChartControl chart, string seriesName )
            : base( chart, ViewType.Bar, seriesName )
        {
        }
        #endregion

        /// <summary>
        /// Shows the first ItemsOnScreen bars and lets the X axis scroll to the rest; the labels
        /// get the width of the longest argument.
        /// </summary>
        protected override void TuneChartAppearance()
        {
            var diagram = m_chart.Diagram as XYDiagram;
            if (diagram == null)
            {
                return;
            }
            diagram.EnableAxisXScrolling = EnableAxisXScrolling();
            diagram.AxisX.VisualRange.SetMinMaxValues(MinVisibleValue(), MaxVisibleValue());
            // The label width is the pixel width of that many 'x' characters in the chart font.
            diagram.AxisX.Label.MaxWidth = TextRenderer.MeasureText(new string('x', MaxXLabelWidth), m_chart.Font).Width;
        }

        private bool EnableAxisXScrolling()
        {
            return ItemsOnScreen > 0 && ItemsOnScreen < ( m_series.DataSource as DataTable )?.Rows?.Count;
        }
        private string MinVisibleValue()
        {
            return (m_series.DataSource as DataTable).Rows[0][ArgumentName] as string;
        }
        private string MaxVisibleValue()
        {
            // With a limit of 10 and 25 rows the range ends at row 9; without scrolling it ends at
            // the last row, so every bar shows.
            int index = EnableAxisXScrolling() ? ItemsOnScreen : ( m_series.DataSource as DataTable ).Rows.Count;
            return (m_series.DataSource as DataTable).Rows[index-1][ArgumentName] as string;
        }
    }
}

/*
 * Defines the shared flow for filling a single-series DevExpress chart from fetched data
 * governance results. A subclass fetches counts and builds a table with its argument column and
 * the Amount value column. FillInChart then binds that table to the series before applying
 * appearance tweaks.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.XtraCharts;
using System.Collections.Generic;
using System.Data;

namespace BrivoRia.DataGovernance.ChartFillers
{
  public abstract class ChartFiller
  {
    /// <summary>
    /// Subclass tables must use this as their value column name, because BindData binds the series
    /// values to it.
    /// </summary>
    protected const string s_valueName = "Amount";
    protected const string s_noDefinitionCase = "Non-categorized";

    protected readonly ChartControl m_chart;
    protected readonly Series m_series;

    protected abstract string ArgumentName { get; }

    public abstract IDictionary<string, int> FetchData(IDataSourceService dataSourceService);
    protected abstract DataTable GenerateChartDataTable(FetchDataGovernanceTaskData taskData);
    protected abstract void TuneChartAppearance();

    /// <summary>
    /// Removes any series already on the chart, so each filler owns exactly one series.
    /// </summary>
    protected ChartFiller(ChartControl chart, ViewType seriesType, string seriesName)
    {
      m_chart = chart;
      m_chart.Series.Clear();
      m_series = new Series(seriesName, seriesType);
      m_chart.Series.Add(m_series);
    }

    public void FillInChart(FetchDataGovernanceTaskData taskData)
    {
      var chartData = GenerateChartDataTable(taskData);
      m_series.DataSource = chartData;
      BindData();
      // A null table or one with no rows skips appearance tuning, but the binding is still
      // applied.
      if (chartData?.Rows?.Count > 0)
      {
        TuneChartAppearance();
      }
    }

    private void BindData()
    {
      m_series.ArgumentScaleType = ScaleType.Auto;
      m_series.ArgumentDataMember = ArgumentName;
      m_series.ValueScaleType = ScaleType.Numerical;
      m_series.ValueDataMembers.AddRange(new[] { s_valueName });
    }
  }
}

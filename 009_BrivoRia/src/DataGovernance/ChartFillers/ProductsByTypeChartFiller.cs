/*
 * Builds the data classification summary bar chart. Product counts per classification bucket come
 * from the data source service and are turned into rows of display label and amount. Raw bucket
 * keys are mapped to readable labels, keys with no mapping are dropped, and the widest label
 * length is tracked for the bar chart base class.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.XtraCharts;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace BrivoRia.DataGovernance.ChartFillers
{
  [DisplayName("Data Classification Summary")]
  internal sealed class ProductsByTypeChartFiller : BarChartFiller
  {
    protected override string ArgumentName
    {
      get
      {
        return "Type";
      }
    }

    protected override int MaxXLabelWidth { get; set; }

    protected override int ItemsOnScreen
    {
      get
      {
        return 10;
      }
    }

    /// <summary>
    /// Maps raw bucket keys to chart labels; the BestScore label is filled in during table
    /// generation from the current threshold.
    /// </summary>
    private readonly Dictionary<string, string> m_typeNamesConverter = new Dictionary<string, string>
    {
      { "No Description", "No Description" },
      { "Non-categorized", "Non-categorized" },
      { "Preferred", "Preferred Definition" },
      { "Best", "Automatically Categorized" },
      { ApproveStatus.New.GetDescription(), ApproveStatus.New.GetDescription() },
      { "BestScore", "" },
      { "NeverCategorized", "New Items in System" },
      { "OnceCategorized", "Already Categorized" },
      { "DefinitionCount", "Multiple Definition Items" },
    };

    public ProductsByTypeChartFiller(ChartControl chart)
      : base(chart, "Data Summary")
    {
    }

    /// <summary>
    /// Merges both service results into one map; a key returned by both calls makes Dictionary.Add
    /// throw.
    /// </summary>
    public override IDictionary<string, int> FetchData(IDataSourceService dataSourceService)
    {
      var productAmountByType = new Dictionary<string, int>();
      dataSourceService.GetProductAmountByMethod(DataGovernanaceSettings.Current.DescriptionLengthThreshold)
        .Concat(dataSourceService.GetProductAmountBySummary(DataGovernanaceSettings.Current.CategorizationThreshold, ApproveStatus.New))
        .ToList()
        .ForEach(item => productAmountByType.Add(item.Key, item.Value));

      return productAmountByType;
    }

    protected override DataTable GenerateChartDataTable(FetchDataGovernanceTaskData taskData)
    {
      // Rebuilt on every call so a changed threshold shows up; for example, a threshold of 80
      // gives the label Categorized Less than 80%.
      m_typeNamesConverter["BestScore"] = $"Categorized Less than {DataGovernanaceSettings.Current.CategorizationThreshold}%";
      // Reads the result entry stored under this class's type.
      var result = taskData.Results[typeof(ProductsByTypeChartFiller)];

      var dataSummaryTable = new DataTable("DataSummaryTable");
      dataSummaryTable.Columns.Add(ArgumentName, typeof(string));
      dataSummaryTable.Columns.Add(s_valueName, typeof(int));

      // Buckets without a label mapping get no row.
      foreach (var item in result.Where(item => m_typeNamesConverter.ContainsKey(item.Key)))
      {
        var row = dataSummaryTable.NewRow();
        row[ArgumentName] = m_typeNamesConverter[item.Key];
        row[s_valueName] = item.Value;
        dataSummaryTable.Rows.Add(row);

        // Counts characters and is never reset, so it holds the longest label seen across all
        // calls; Automatically Categorized, for example, sets it to at least 25.
        if (MaxXLabelWidth < m_typeNamesConverter[item.Key].Length)
        {
          MaxXLabelWidth = m_typeNamesConverter[item.Key].Length;
        }
      }

      return dataSummaryTable;
    }
  }
}

/*
 * Builds the categorization bar chart. FetchData maps product counts per definition id to counts
 * per category path. GenerateChartDataTable reads that dictionary back from the task results to
 * build the chart table. Rows keep the full path, while the label width is measured on the last
 * path segment produced by AxisLabelConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Settings;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.XtraCharts;
using BrivoRia.Core;
using System.Data;

namespace BrivoRia.DataGovernance.ChartFillers
{
    [DisplayName("Categorization Details")]
    internal sealed class ProductsByCategoryChartFiller : BarChartFiller
    {
        #region Properties
        protected override string ArgumentName
        {
            get { return "Category"; }
        }
        protected override int ItemsOnScreen
        {
            get { return DataGovernanaceSettings.Current.CategoryAmmountInFocus; }
        }
        protected override int MaxXLabelWidth { get; set; }
        #endregion

        #region Constructors
        public ProductsByCategoryChartFiller(ChartControl chart)
            : base( chart, "Products by categories" )
        {
        }
        #endregion

        /// <summary>
        /// Products without a definition go under s_noDefinitionCase. An id missing from
        /// DMController.DefinitionsInfo raises ArgumentException, which ends the whole fetch.
        /// </summary>
        private static string SelectDefinitionInfo(Guid? definitionId)
        {
            if (!definitionId.HasValue)
            {
                return s_noDefinitionCase;
            }

            CategoryInfo info;
            if (!DMController.DefinitionsInfo.TryGetValue(definitionId.Value, out info))
            {
                throw new ArgumentException(String.Format("{0} collection doesn't contain record for {1}", "DefinitionsInfo", definitionId));
            }
            return info.CategoryPath;
        }

        public override IDictionary<string, int> FetchData( IDataSourceService dataSourceService )
        {
            var definitionProductsAmount = dataSourceService.GetProductAmountByDefinition();
            // ToDictionary throws if two ids resolve to the same path or if more than one tuple
            // has no id, since both of those cases produce a repeated key.
            return definitionProductsAmount.ToDictionary(pair => SelectDefinitionInfo(pair.Item1), pair => pair.Item2);
        }

        protected override DataTable GenerateChartDataTable(FetchDataGovernanceTaskData taskData)
        {
            var productsAmountByCategories = taskData.Results[typeof(ProductsByCategoryChartFiller)];
            DataTable categoriesTable = new DataTable( "ProductsAmountByCategoriesTable" );
            categoriesTable.Columns.Add( "Category", typeof(string) );
            categoriesTable.Columns.Add( s_valueName, typeof(int) );
            foreach (var category in productsAmountByCategories )
            {
                DataRow newPathTableRow = categoriesTable.NewRow();
                newPathTableRow["Category"] = category.Key;
                newPathTableRow[s_valueName] = category.Value;
                categoriesTable.Rows.Add( newPathTableRow );

                // Only the last segment, the text AxisLabelConverter yields, is measured, so a
                // long path with a short leaf does not widen the labels.
                var axisLabelValue = AxisLabelConverter( category.Key );
                if (MaxXLabelWidth < axisLabelValue.Length)
                {
                    MaxXLabelWidth = axisLabelValue.Length;
                }
            }
            return categoriesTable;
        }

        /// <summary>
        /// Returns the trimmed text after the last "-&gt;", or the whole trimmed label if there is
        /// none; null stays null. For example, "Home -&gt; Kitchen -&gt; Knives" gives "Knives":
        /// the last break is found at the second arrow, and the substring starts two characters
        /// past it.
        /// </summary>
        public string AxisLabelConverter(string axisLabel)
        {
            var lastBreak = axisLabel?.LastIndexOf( "->", StringComparison.InvariantCultureIgnoreCase ) ?? -1;
            return axisLabel?.Substring(lastBreak < 0 ? 0: lastBreak+2).Trim();
        }
    }
}

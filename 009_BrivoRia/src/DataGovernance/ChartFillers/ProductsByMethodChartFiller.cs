/*
 * Builds the results-by-method pie chart. FetchData asks the data source service for product
 * counts per method, passing it the description length threshold from the current settings.
 * GenerateChartDataTable reads those counts back from the task results under this filler's type.
 * Only methods known to m_methodNamesConverter get a slice, and each slice is labelled with its
 * display name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Settings;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.XtraCharts;
using System.Data;

namespace BrivoRia.DataGovernance.ChartFillers
{
    [DisplayName("Results By Method")]
    internal sealed class ProductsByMethodChartFiller : ChartFiller
    {
        #region Properties
        protected override string ArgumentName
        {
            get { return "Method"; }
        }
        #endregion

        #region Constructors
        public ProductsByMethodChartFiller(ChartControl chart)
            : base( chart, ViewType.Pie, "Products by method" )
        {
        }
        #endregion

        public override IDictionary<string, int> FetchData( IDataSourceService dataSourceService )
        {
            return dataSourceService.GetProductAmountByMethod(
                DataGovernanaceSettings.Current.DescriptionLengthThreshold);
        }
        protected override DataTable GenerateChartDataTable( FetchDataGovernanceTaskData taskData )
        {
            var productAmountByMethod = taskData.Results[typeof( ProductsByMethodChartFiller )];
            DataTable methodsTable = new DataTable( "ProductsAmountByMethodTable" );
            methodsTable.Columns.Add( "Method", typeof(string) );
            methodsTable.Columns.Add( s_valueName, typeof(int) );
            // Keys not in m_methodNamesConverter are dropped, so a new method from the service
            // gets no slice until it is added there.
            var method = productAmountByMethod.Where( pair => m_methodNamesConverter.ContainsKey(pair.Key) );
            foreach (var pair in method )
            {
                DataRow newMethodTableRow = methodsTable.NewRow();
                newMethodTableRow["Method"] = m_methodNamesConverter[pair.Key];
                newMethodTableRow[s_valueName] = pair.Value;
                methodsTable.Rows.Add( newMethodTableRow );
            }
            return methodsTable;
        }

        /// <summary>
        /// The legend names each slice with its amount.
        /// </summary>
        protected override void TuneChartAppearance()
        {
            // {A} is the slice's argument and {V:N0} its value as a whole number with group
            // separators, for example Preferred Definition: 1,250.
            m_series.LegendTextPattern = "{A}: {V:N0}";
        }

        /// <summary>
        /// Maps method keys from the service to legend names. Keys are matched case-sensitively
        /// with the default comparer, so "best" would not match "Best".
        /// </summary>
        private static readonly Dictionary<string, string> m_methodNamesConverter = new Dictionary<string, string>()
                                                                                    {
                                                                                        {"No Description", "No Description"},
                                                                                        {"Non-categorized", "Non-categorized"},
                                                                                        {"Preferred", "Preferred Definition"},
                                                                                        {"Best", "Automatically Categorized"}
                                                                                    };
    }
}

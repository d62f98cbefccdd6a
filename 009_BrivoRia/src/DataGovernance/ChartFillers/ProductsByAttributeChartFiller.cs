/*
 * Builds the attribute popularity bar chart. FetchData turns per-attribute product counts from the
 * data source service into counts per attribute name, largest first. GenerateChartDataTable later
 * reads that dictionary back from the task results under this filler's type and fills a two-column
 * table. While it fills the rows it records the longest attribute name, which the bar chart base
 * uses to size the axis labels.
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
using BrivoRia.Core.Entities;
using System.Data;

namespace BrivoRia.DataGovernance.ChartFillers
{
    [DisplayName("Attribute Popularity")]
    internal sealed class ProductsByAttributeChartFiller : BarChartFiller
    {
        #region Properties
        protected override string ArgumentName
        {
            get { return "Attribute"; }
        }
        protected override int ItemsOnScreen
        {
            // Number of bars shown before the X axis scrolls, taken from the current settings.
            get { return DataGovernanaceSettings.Current.AttributeAmmountInFocus; }
        }
        protected override int MaxXLabelWidth { get; set; }
        #endregion

        #region Constructors
        public ProductsByAttributeChartFiller(ChartControl chart)
            : base( chart, "Products by attribute" )
        {
        }
        #endregion

        public override IDictionary<string, int> FetchData( IDataSourceService dataSourceService )
        {
            var attributeProductsAmount = dataSourceService.GetProductCountForAttribute();

            // Collects every attribute of every definition; Distinct compares both Id and Name, so
            // an attribute shared by several definitions appears once.
            var attributeNames = DMController.DefinitionsInfo.SelectMany( pair => pair.Value.Attributes )
                                            .Select( item => new { Id = item.Key, item.Value.Name } ).Distinct();
            var productsByAttributeNames = new Dictionary<string, int>();

            // The inner join drops counts whose id has no name. Grouping by name merges ids that
            // share one: ids with 5 and 3 products, both named Color, give a single Color entry of
            // 8.
            attributeProductsAmount.Join( attributeNames, pair => pair.Key, pair => pair.Id,
                                          ( amount, name ) => new { name = name.Name, amount = amount.Value } )
                                   .GroupBy( item => item.name, ( key, items ) => new { name = key, amount = items.Sum( i => i.amount ) } )
                                   .OrderByDescending( item => item.amount ).ToList()
                                   .ForEach( item => productsByAttributeNames.Add( item.name, item.amount ) );
            return productsByAttributeNames;
        }

        protected override DataTable GenerateChartDataTable( FetchDataGovernanceTaskData taskData )
        {
            var               productsAmountByAttribute = taskData.Results[typeof(ProductsByAttributeChartFiller)];
            DataTable attributesTable = new DataTable( "ProductsAmountByAttributeTable" );
            attributesTable.Columns.Add( "Attribute", typeof(string) );
            attributesTable.Columns.Add( s_valueName, typeof(int) );
            foreach (var attribute in productsAmountByAttribute )
            {
                DataRow newAttributesTableRow = attributesTable.NewRow();
                newAttributesTableRow["Attribute"] = attribute.Key;
                newAttributesTableRow[s_valueName] = attribute.Value;
                attributesTable.Rows.Add( newAttributesTableRow );
                // Keeps the length of the longest key seen so far.
                if (MaxXLabelWidth < attribute.Key.Length)
                {
                    MaxXLabelWidth = attribute.Key.Length;
                }
            }
            return attributesTable;
        }
    }
}

/*
 * Counts product items and raw data rows for the current session's project, limited to data sets
 * that have a selection entry. Both methods read the project and rule hash from Session.Current,
 * so a project must be set before calling them. The first returns five named counts keyed by
 * string for summary panels, and the second returns a single row total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IBaseService<DataSet, Guid>, IDisposable,
        IDataSourceService
    {
        #region Methods

        /// <summary>
        /// Returns the products count, grouping them by the current summary and the global summary
        /// </summary>
        public IDictionary<string, int> GetProductAmountBySummary(byte currentPanelSummary, ApproveStatus selectedFilter)
        {
            // Joining with DataSetSelections keeps only products whose data set is selected. This
            // query is not run here; each Count below runs it again with its own filter.
            var products = from product in DataContext.ProductItems
                           join dset in DataContext.DataSetSelections on product.DataSetId equals dset.DataSetId
                           where product.ProjectId == Session.Current.CurrentProject.Id
                           select product;

            // Grouping is run once into a list, so both totals below read from memory instead of
            // querying again.
            var productsBySummary = products.GroupBy(p => p.RuleHash).ToList();

            // The indexer initializer assigns keys in order, so if the filter's description equals
            // "Compliant" or "NonCompliant", the later count replaces the earlier one without an
            // error.
            var summaryAmount = new Dictionary<string, int>()
            {
                // Add global grid summary
                [selectedFilter.GetDescription()] =
                    products.Count(p =>
                        p.Status == (int) selectedFilter &&
                        p.RuleHash == Session.Current.RuleHash),

                // Add Compliant summary
                [ComplianceStatus.Compliant.ToString()] =
                    products.Count(p =>
                        (p.DefinitionCount ?? 0) > 1 &&
                        p.RuleHash == Session.Current.RuleHash),

                // Add NonCompliant summary
                [ComplianceStatus.NonCompliant.ToString()] =
                    products.Count(p =>
                        (p.BestScore ?? 0) < currentPanelSummary &&
                        p.RuleHash == Session.Current.RuleHash),

                #region Total

                //Current lot
                ["Total"] = productsBySummary.FirstOrDefault(aux => aux.Key == null) == null
                        ? 0
                        : productsBySummary.FirstOrDefault(aux => aux.Key == null).Count(),

                //Transfer Lot
                ["Total_TransferLot"] = productsBySummary.FirstOrDefault(aux => aux.Key != null && aux.Key == Session.Current.RuleHash) == null
                        ? 0
                        : productsBySummary.FirstOrDefault(aux => aux.Key != null && aux.Key == Session.Current.RuleHash).Count()

                #endregion Total
            };
            // A null BestScore counts as 0, so with currentPanelSummary 50 an unscored product
            // counts as NonCompliant. When the session rule hash is null, Total_TransferLot is 0
            // because null keys are excluded.
            return summaryAmount;
        }

        public int GetSelectedRawDataCount()
        {
            var dataSets = from dataSel in DataContext.DataSetSelections
                           join dataSet in DataContext.DataSets on dataSel.DataSetId equals dataSet.Id
                           select new { dataSel, dataSet };

            // Casting to int? makes Sum return null when no rows match, and the null is turned
            // into 0.
            var dataSetCount = (from dataSetToCount in dataSets
                                where dataSetToCount.dataSet.ProjectId == Session.Current.CurrentProject.Id
                                select dataSetToCount.dataSet.DataSetRows)
                    .Sum(x => (int?) x) ?? 0;
            return dataSetCount;
        }

        #endregion
    }
}

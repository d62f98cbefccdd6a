/*
 * Reads project-scoped data through DataContext, filtered by the current session's project.
 * GetProductCountForAttribute totals product counts per property across the project's selected
 * data sets for the current rule hash. GetMasterItemsList returns the project's approved product
 * items that belong to a selected data set, sorted by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Service to get data from data sources and manage it
    /// </summary>
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IBaseService<DataSet, Guid>, IDataSourceService
    {
        public Dictionary<Guid, int> GetProductCountForAttribute()
        {
            // Deferred query, not run here; it is used only as the join source below.
            var selections = DataContext.DataSetSelections.Where(
                x => x.ProjectId == Session.Current.CurrentProject.Id).Select(x => x.DataSetId);

            // A null ProductsCount counts as zero, so rows of 3 and null for one property give 3;
            // GroupBy keys are unique, so ToDictionary cannot hit duplicates.
            var count = DataContext.Property_Popularities.Join(selections, x => x.DataSetId, x => x, (x, y) => x)
                                   .Where(x => x.RuleHash == Session.Current.RuleHash)
                                   .GroupBy(x => x.PropertyId)
                                   .ToDictionary(d => d.Key, d => d.Sum(y => y.ProductsCount ?? 0));

            return count;
        }

        public List<MasterDataItem> GetMasterItemsList()
        {
            var selections = DataContext.DataSetSelections
                                        .Where(x => x.ProjectId == Session.Current.CurrentProject.Id);

            // Joining on both DataSetId and ProjectId keeps only items whose data set is selected
            // in their own project.
            var res = from d in DataContext.ProductItems 
                      join c in selections on new { d.DataSetId, d.ProjectId } equals new { c.DataSetId, c.ProjectId }
                      where d.ProjectId == Session.Current.CurrentProject.Id
                      where d.Status == (int)Core.Entities.ApproveStatus.Approved
                      select new MasterDataItem
                          {
                              Id = d.Id,
                              Key = d.Key,
                              Description = d.Data,
                              Type = (d.Status == (int) Core.Entities.ApproveStatus.Approved)? ProductItemType.Master : ProductItemType.New,
                              Selected = false
                          };

            // The query runs only at ToList.
            return res.OrderBy(x=>x.Key).ToList();
        }
    }
}

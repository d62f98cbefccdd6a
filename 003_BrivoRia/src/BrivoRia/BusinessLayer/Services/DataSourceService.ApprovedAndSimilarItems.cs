/*
 * Finds product items of the current session's project whose data sets are selected for that
 * project, returning either the ids of approved items or every item with a given key as list
 * entries. Both queries join selections to items on data set and project and run at once through
 * ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<Storage.MsSqlStorage.DataSet, Guid>, IDataSourceService
    {

        public List<Guid> GetApprovedItemsIds()
        {
            // The join pairs data set and project, so an item counts only if its own data set is
            // selected in the same project; a data set selected twice yields its items twice.
            return (from ds in DataContext.DataSetSelections
                    where ds.ProjectId == Core.Entities.Security.Session.Current.CurrentProject.Id
                    join pi in DataContext.ProductItems.Where(pi=>(pi.ProjectId == Core.Entities.Security.Session.Current.CurrentProject.Id) && pi.Status == (int) Core.Entities.ApproveStatus.Approved) on new {ds.DataSetId, ds.ProjectId} equals new {pi.DataSetId, pi.ProjectId}
                    select pi.Id).ToList();

        }

        public List<MasterDataItem> GetSimilarItemsList(string key)
        {
            return (
                 from ds in DataContext.DataSetSelections
                 where ds.ProjectId == Core.Entities.Security.Session.Current.CurrentProject.Id
                 join pi in DataContext.ProductItems.Where(pi=> (pi.ProjectId == Core.Entities.Security.Session.Current.CurrentProject.Id) && key.Equals(pi.Key)) on new {ds.DataSetId, ds.ProjectId} equals new {pi.DataSetId, pi.ProjectId}
                 select new MasterDataItem
                 {
                     // Type is Master for approved items and New otherwise, so the ordering below
                     // groups by Type's enum value, then by Key, with every entry starting
                     // unselected.
                     Id = pi.Id,
                     Key = pi.Key,
                     Description = pi.Data,
                     Type = pi.Status == (int)Core.Entities.ApproveStatus.Approved ? ProductItemType.Master : ProductItemType.New,
                     Selected = false
                 }

            ).OrderBy(x => x.Type).ThenBy(a=>a.Key).ToList();
        }
    }


}

/*
 * Finds the product items in the current session's project that have a part whose data equals the
 * given field value under an import field of the given name. Each match is returned with its data
 * set caption and description and its best definition's name; the deferred LINQ steps form one
 * query that runs at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Сервис работы с БД Brivoria.
    /// </summary>
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IDataSourceService
    {
        #region Implementation of IDataSourceService
        public List<DuplicateProductInfoDetailed> GetDuplicatedProductsByField(DuplicateProductInfo selectedField)
        {
            // Only items of this project are matched below.
            var projectId = Session.Current.CurrentProject.Id;
            // Without a Distinct, an item with two matching parts yields two rows.
            var vals = from p in DataContext.ProductItem_Parts
                       where p.Data == selectedField.FieldValue
                       join c in DataContext.ProductItem_ImportFields.Where(f => f.FieldName == selectedField.FieldName) on p.InputColumnId equals c.Id
                       select new { p.ProductItemId };
            var items = vals.Join(DataContext.ProductItems.Where(q => q.ProjectId == projectId),
                                  v => v.ProductItemId,
                                  q => q.Id,
                                  (v, q) => q);
            var parents = from q in items
                          join od in DataContext.DataSets on q.DataSetId equals od.Id
                          select new
                          {
                              q.BestDefinitionId,
                              q.Data,
                              od.DataSetCaption,
                              od.DataSetDescription
                          };

            // A left join, so items with no best definition still appear, with an empty category.
            // The Guid? cast makes the keys' types match.
            var defs = from p in parents
                       join x in DataContext.Definitions on p.BestDefinitionId equals (Guid?)x.Id into found
                       from def in found.DefaultIfEmpty()
                       select new DuplicateProductInfoDetailed
                       {
                           FieldValue = selectedField.FieldValue,
                           Description = p.Data,
                           ItemCategory = def == null ? string.Empty : def.Name ?? string.Empty,
                           DataSetCaption = p.DataSetCaption,
                           DataSetDescription = p.DataSetDescription
                       };
            // Running the query here gives an empty list when nothing matches.
            return defs.ToList();
        }

        #endregion
    }
}

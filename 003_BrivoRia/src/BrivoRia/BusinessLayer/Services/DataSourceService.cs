using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Entities.Security;
using BrivoRia.BusinessLayer.Helpers;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Exceptions;
using BrivoRia.Core.Interfaces.Entities;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IDataSourceService
    {
        /// <summary>
        /// Returns the matching product items of the given data sets, limited to sets in the
        /// session's current project, plus the total match count before paging. Ids from another
        /// project yield nothing.
        /// </summary>
        public BusinessList<DataSetListItem> GetRawDataForSource(ListAttributes attributes, Guid[] dataSetIds)
        {
            var result = new BusinessList<DataSetListItem>();
            Table<DataSet> dataSetTable = DataContext.DataSets;
            Table<ProductItem> productItemTable = DataContext.ProductItems;

            var rawQuery = from dataSet in dataSetTable join productItem in productItemTable
                      on dataSet.Id equals productItem.DataSetId select new { dataSet, productItem };
            
            // dataSetIds.Contains becomes an SQL IN list, so a null array cannot be translated. A
            // null ValueColumn is mapped to an empty string.
            var correctByProjectData = from set in rawQuery where dataSetIds.Contains(set.dataSet.Id) &&
                                           set.dataSet.ProjectId == Session.Current.CurrentProject.Id select 
                                       new DataSetListItem { ProductItemId = set.productItem.Id, Key = set.productItem.Key, Data = set.productItem.Data, DataSetId = set.dataSet.Id, Value = set.productItem.ValueColumn??string.Empty};

            // Counting with filters and sorting but no paging gives the full total, while the list
            // gets a single page.
            result.TotalCount = correctByProjectData.ApplyAttributesWithoutPaging(attributes).Count();
            result.List = correctByProjectData.ApplyAllAttributes(attributes).ToList();
            return result;
        }
    }
}

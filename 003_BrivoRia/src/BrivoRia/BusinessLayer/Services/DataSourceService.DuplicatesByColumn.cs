using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Helpers;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<DataSet, System.Guid>, IDataSourceService
    {
        /// <summary>
        /// Returns only values that occur more than once in the import field whose Id equals
        /// importField.UId within the current project. An empty list means no repeats.
        /// Session.Current.CurrentProject must be set before the call.
        /// </summary>
        public List<DuplicateProductInfo> GetRawDataWithDuplicatesByColumn(ImportField importField)
        {
            // Grouping by FieldName as well as Data keeps each field's name on its row. Count() >
            // 1 drops values that occur once. For example, a value stored in three parts yields
            // DuplicatesCount 3.
            var dups =
                from pip in DataContext.ProductItem_Parts
                join piif in DataContext.ProductItem_ImportFields.Where(x => x.ProjectId == Session.Current.CurrentProject.Id && x.Id == importField.UId)
                        on pip.InputColumnId equals piif.Id
                group new { pip, piif } by new { pip.Data, piif.FieldName } into g
                where g.Count() > 1
                select new DuplicateProductInfo { FieldValue = g.Key.Data, FieldName = g.Key.FieldName, DuplicatesCount = g.Count() };
            // The sort and count run in the database when ToList executes.
            return dups.OrderByDescending(dup => dup.DuplicatesCount).ToList();
        }
    }
}

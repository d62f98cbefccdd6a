/*
 * Pivots the name/value entries of one output standard in the current session's project into a
 * DataTable. The query joins standards to their columns, filters by the given id and project, and
 * orders by column id. The loop adds a column for each new name and starts a new row whenever the
 * product item differs from the previous entry's.
 */
using System;
using System.Data;
using System.Linq;
using BrivoRia.Storage.MsSqlStorage;
using System.Data.Linq;
using System.Transactions;
using System.Data.SqlClient;
using BrivoRia.Core.Entities.Security;


namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IDisposable, IOutputColumnService
    {
        public DataTable GetStandardizationDataTable(Guid standardId)
        {
            var dataTable = new DataTable();
            
            var query = (from os in this.DataContext.OutputStandards
                         join osc in this.DataContext.OutputStandardColumns
                         on os.Id equals osc.OutputStandardId
                         select new
                         {
                             outputStandard = os,
                             outputStandardColumn = osc
                         }).Where(_ => _.outputStandard.Id == standardId && _.outputStandard.ProjectId == Session.Current.CurrentProject.Id)
                           .OrderBy(_ => _.outputStandardColumn.Id)
                           .Select(_ => new
                           {
                               _.outputStandardColumn.OutputStandardId,
                               _.outputStandardColumn.ProductItemId,
                               _.outputStandardColumn.ColumnName,
                               _.outputStandardColumn.ColumnValue
                           });

            DataRow row = null;
            Guid? currentProductItem = null;
            // Only consecutive entries share a row: product items A, A, B, A yield three rows.
            foreach (var item in query)
            {
                if (!dataTable.Columns.Contains(item.ColumnName))
                {
                    // New columns take the default string type, and rows created earlier hold
                    // DBNull in them.
                    dataTable.Columns.Add(item.ColumnName);
                }

                if (!currentProductItem.HasValue || currentProductItem != item.ProductItemId)
                {
                    row = dataTable.NewRow();
                    dataTable.Rows.Add(row);
                }

                // A repeated name within one row overwrites the earlier value.
                row[item.ColumnName] = item.ColumnValue;
                currentProductItem = item.ProductItemId;
            }
            return dataTable;
        }
    }
}

/*
 * Syncs one data set's folder links in two stages. First, LINQ deletes that data set's links to
 * folders outside the requested list, and the change is submitted. Then a stored procedure runs
 * once per requested folder to link the data set to it. Each call sends the current session's
 * project id, the folder id and a table-valued list of data set ids, and uses the data context's
 * own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.Core.Entities.Security;
using DataSet = BrivoRia.Storage.MsSqlStorage.DataSet;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Provides operations for the <see cref="BrivoRia.Storage.MsSqlStorage.DataSet">DataSource</see> entity.
    /// </summary>
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IDataSourceService
    {
        /// <summary>
        /// Puts the data set into the listed folders and takes it out of the others.
        /// </summary>
        public void PutDataSourceInFolder(Guid dataSetId, List<Guid> folderIds)
        {
            // With an empty folder list this removes every link of the data set, and the loop
            // below does nothing.
            DataContext.DataSetFolders.DeleteAllOnSubmit(
                DataContext.DataSetFolders.Where(l => l.DataSetId == dataSetId && !folderIds.Contains(l.FolderId)));
            // The removals are submitted before any stored procedure call, so those calls run
            // against the already-pruned links.
            DataContext.SubmitChanges();
            foreach (var folderId in folderIds)
            {
                // Each call sends a one-element list, so three folders mean three separate
                // procedure calls.
                UpdateDataSetsFolderLinks(folderId, new List<Guid> { dataSetId });
            }
        }

        /// <summary>
        /// Links the listed data sets to the folder.
        /// </summary>
        private void UpdateDataSetsFolderLinks(Guid folderId, List<Guid> datasetsIds)
        {
            using (var cmd = new SqlCommand("UpdateDataSetsFolderLinks"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = (SqlConnection)DataContext.Connection;
                // The project id comes from the ambient session, not from a method argument.
                cmd.Parameters.AddWithValue("@projectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@folderId", folderId).SqlDbType = SqlDbType.UniqueIdentifier;

                var tbDataSetIdsList = new DataTable();
                tbDataSetIdsList.Columns.Add(new DataColumn("DataSetId", typeof(Guid)));

                foreach (Guid datasetId in datasetsIds)
                {
                    var r = tbDataSetIdsList.NewRow();
                    r["DataSetId"] = datasetId;
                    tbDataSetIdsList.Rows.Add(r);
                }

                // The DataTable's single Guid column must match the shape of the
                // dbo.DataSetIdsList table type.
                SqlParameter tvpParam = new SqlParameter("@datasetIds", tbDataSetIdsList);
                tvpParam.SqlDbType = SqlDbType.Structured;
                tvpParam.TypeName = "dbo.DataSetIdsList";
                cmd.Parameters.Add(tvpParam);

                // The connection belongs to the data context. It is opened here only if closed,
                // and it is not closed afterwards.
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}

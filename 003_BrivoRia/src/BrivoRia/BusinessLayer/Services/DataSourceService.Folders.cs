/*
 * Reads and writes project-scoped product item and folder data, mostly through a LINQ data context
 * filtered by the current session's project id. The item listing joins data set selections to
 * product items, and item type changes go to a stored procedure as one table-valued parameter.
 * Folder create, read, update and delete use the same context: inserts and deletes are followed by
 * SubmitChanges, while updates call a context method with only the fields to change.
 */
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Interfaces;

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage;
using BrivoRia.Storage.Extensions;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services {
    internal sealed partial class DataSourceService : BaseService<BrivoRia.Storage.MsSqlStorage.DataSet, System.Guid>, IDataSourceService {
        public List<MasterDataItem> GetAllItemsList() {
            var dataSetSelectionItems = DataContext
                .DataSetSelections
                .Where(x => x.ProjectId == Session.Current.CurrentProject.Id);
            var productItems = DataContext
                .ProductItems
                .Where(x => x.ProjectId == Session.Current.CurrentProject.Id);

            // Inner join on the pair of DataSetId and ProjectId, so a product item appears once
            // for each matching selection row and not at all without one. Data under 255
            // characters is kept whole; longer text becomes its first 252 characters plus a
            // resource suffix, so 300 characters gives 252 plus the suffix, while TextLength still
            // reports 300.
            var join = dataSetSelectionItems.Join(productItems,
                dt => new { dt.DataSetId, dt.ProjectId },
                pi => new { pi.DataSetId, pi.ProjectId },
                (dt, pi) => new MasterDataItem() {
                    Id = pi.Id,
                    GroupId = -1,
                    Key = pi.Key,
                    Description = pi.Data.Length < 255 ? pi.Data : pi.Data.Substring(0, 252) + Properties.Resources.Messages.DataSource_GetAllItemsList_SourceNameCutSymbols,
                    TextLength = pi.Data.Length,
                    Type = (ProductItemType)pi.Type,
                    Selected = false
                });

            // The query runs here, so the project id is read from the session at this call.
            return join.ToList();
        }

        public void UpdateProductItemTypes(List<MasterDataItem> items) {
            SqlCommand cmd = new SqlCommand("sp_cleandata2");
            try {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = (SqlConnection)DataContext.Connection;
                // Column names and types must match the server table type named below, since the
                // procedure receives the rows as that type.
                DataTable tbl = new DataTable();
                tbl.Columns.Add(new DataColumn("Id", typeof(System.Guid)));
                tbl.Columns.Add(new DataColumn("TypeId", typeof(byte)));
                foreach (var item in items) {
                    DataRow row = tbl.NewRow();
                    row["Id"] = item.Id;
                    // Only Id and Type are sent; the item's other fields are not saved.
                    row["TypeId"] = (byte)item.Type;
                    tbl.Rows.Add(row);
                }

                SqlParameter param = new SqlParameter("@productItems", tbl);
                param.SqlDbType = System.Data.SqlDbType.Structured;
                param.TypeName = "ProductItemsSTtype";
                cmd.Parameters.Add(param);
                // Opens the shared context connection only when closed; the method leaves it open
                // afterwards.
                if (cmd.Connection.State == System.Data.ConnectionState.Closed)
                    cmd.Connection.Open();
                try {
                    cmd.ExecuteNonQuery();
                } catch (System.Exception ex)
                {
                    // A failed procedure call is logged and rethrown, so callers know the types
                    // were not saved.
                    log.Error(LogRes.DataSourceService_DataSourceService_UpdateProductItemTypes_E, ex);
                    throw;
                }

            } finally {
                // Disposes the command only, not the connection it borrowed from the context.
                cmd.Dispose();
            }
        }

        public List<DataSetFolderListItem> GetDataSetFolders(System.Guid dataSetId) {
            var query = DataContext.GetDataSetFolder(Session.Current.CurrentProject.Id, dataSetId);

            // A null IsSelected from the query counts as not selected.
            return query.Select(i => new DataSetFolderListItem() {
                FolderId = i.FolderId,
                FolderName = i.FolderName,
                DataSetId = i.DataSetId,
                Description = i.Description,
                IsSelected = i.IsSelected != null && i.IsSelected.Value
            }).ToList();
        }

        public List<Folder> GetFoldersForCurrentProject() {
            return
                DataContext.Folders.Where(x => x.ProjectId == Session.Current.CurrentProject.Id)
                    .ToList();
        }

        public Folder GetFolder(System.Guid folderId) {
            // Returns null when no folder has this id; the lookup does not check the current
            // project.
            return DataContext.Folders.FirstOrDefault(x => x.Id == folderId);
        }

        public System.Guid AddNewFolder(Folder folder) {
            // Overwrites any id, creator, date or project the caller set, so callers must use the
            // returned id.
            folder.Id = System.Guid.NewGuid();
            folder.CreatedBy = Session.Current.User.Id;
            folder.CreateDate = System.DateTime.UtcNow;
            folder.ProjectId = Session.Current.CurrentProject.Id;
            DataContext.Folders.InsertOnSubmit(folder);
            DataContext.SubmitChanges();
            return folder.Id;
        }

        public void UpdateFolder(Folder folder) {
            // Only name and description are passed, scoped by the current project id.
            DataContext.UpdateFolder(Session.Current.CurrentProject.Id, folder.Id,
                                    folder.Name, folder.Description);

        }

        public void DeleteFolder(System.Guid folderId) {
            // The predicate matches on id alone, not on the current project.
            DataContext.Folders.DeleteBatch(x => x.Id == folderId);
            DataContext.SubmitChanges();
        }
    }
}

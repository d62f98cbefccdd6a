/*
 * Writes output-format and matching-definition data for the current project and moves approved
 * records into output statistics tables. ApproveToOutput drives approval in a fixed order: it runs
 * a stored procedure over the product item ids, bulk-copies one row per record, then one row per
 * attribute cell, saves content checksums, and finally logs the approval. BulkCopyTable and
 * FillBulkRow share the work of the two bulk copies, and FillBulkRow chooses its rows by the
 * destination table name. Format creation, editing, cloning and removal are all scoped to
 * Session.Current.CurrentProject, either through LINQ to SQL or through stored procedures on the
 * DataContext connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.MsSqlStorage;
using OutputColumn = BrivoRia.Storage.MsSqlStorage.OutputColumn;

namespace BrivoRia.BusinessLayer.Services
{
    sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IOutputColumnService
    {
        /// <summary>
        /// Creates the category by FullName if it is missing, then updates or inserts its
        /// attributes by Name; attribute changes are sent in one SubmitChanges at the end.
        /// </summary>
        public void UpdateAttributesForCategory(string fullName, List<MatchingAttribute> attrs)
        {
            var category = DataContext.MatchDefinitionCategories.FirstOrDefault(x => x.FullName == fullName);

            //create if category doesn't exist
            if (category == null)
            {
                // New ids are the highest existing Id plus one, or 0 when the table is empty; for
                // example, a last category Id of 4 gives the new category Id 5.
                var lastCategory = DataContext.MatchDefinitionCategories.OrderByDescending(x => x.Id).FirstOrDefault();
                var currentCategoryIndex = 0;
                if (lastCategory != null)
                {
                    currentCategoryIndex = lastCategory.Id + 1;
                }

                category = new MatchDefinitionCategory
                {
                    Id = (short)currentCategoryIndex,
                    FullName = fullName,
                };
                DataContext.MatchDefinitionCategories.InsertOnSubmit(category);
                // The category is submitted at once so that it exists before the attribute rows
                // that point to it by CategoryId are inserted.
                DataContext.SubmitChanges();
            }

            // The category is read again by FullName, so the code below works the same whether it
            // was just created or already existed.
            category = DataContext.MatchDefinitionCategories.FirstOrDefault(x => x.FullName == fullName);
            // This query is not materialized here, so each FirstOrDefault in the loop below runs
            // its own lookup within this category.
            var categoryAttrs = DataContext.MatchDefinitionAttributes.Where(x => x.CategoryId == category.Id);
            // Attribute ids are global across categories: with a highest attribute Id of 12, two
            // new attributes get 13 and 14.
            var lastAttrId = DataContext.MatchDefinitionAttributes.OrderByDescending(x => x.Id).FirstOrDefault();
            int currentAttrId = 0;
            if (lastAttrId != null)
            {
                currentAttrId = lastAttrId.Id + 1;
            }
            foreach (var attr in attrs)
            {
                // Matching is by Name only within this category; a name with no match becomes a
                // new attribute row.
                var categoryAttr = categoryAttrs.FirstOrDefault(x => x.Name == attr.Name);
                if (categoryAttr != null)
                {
                    categoryAttr.Score = (decimal?)attr.Score;
                    categoryAttr.Treshold = (decimal?)attr.Treshold;
                    categoryAttr.IsRequired = attr.IsRequired;
                    categoryAttr.IsIgnoreEmptyValues = attr.IgnoreEmptyValues;
                }
                else if (category != null)
                {
                    categoryAttr = new MatchDefinitionAttribute
                    {
                        Id = (short)currentAttrId,
                        CategoryId = category.Id,
                        Name = attr.Name,
                        Score = (decimal?)attr.Score,
                        Treshold = (decimal?)attr.Treshold,
                        IsRequired = attr.IsRequired,
                        IsIgnoreEmptyValues = attr.IgnoreEmptyValues,
                    };
                    // The counter moves only on insert, so updated attributes use no id.
                    currentAttrId += 1;
                    DataContext.MatchDefinitionAttributes.InsertOnSubmit(categoryAttr);
                }
            }
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Builds the storage row with a fresh Guid, IsDefault false and the current project's id,
        /// submits it, and returns a new Core entity copied from the saved row.
        /// </summary>
        public BrivoRia.Core.Entities.Data.Format AddFormat(String name, String description)
        {
            BrivoRia.Storage.MsSqlStorage.Format format = new BrivoRia.Storage.MsSqlStorage.Format
            {
                Id = Guid.NewGuid(),
                Name = name,
                Description = description,
                ProjectId = Session.Current.CurrentProject.Id,
                IsDefault = false
            };
            DataContext.Formats.InsertOnSubmit(format);
            DataContext.SubmitChanges();
            return new BrivoRia.Core.Entities.Data.Format
            {
                Id = format.Id,
                Name = format.Name,
                ProjectId = format.ProjectId,
                Description = format.Description,
                IsDefault = format.IsDefault
            };
        }

        public void EditFormat(BrivoRia.Core.Entities.Data.Format format)
        {
            // First throws when no format with this Id exists in the current project, so a format
            // from another project can't be edited through this call.
            DataContext.Formats.First(x => x.Id == format.Id && x.ProjectId == Session.Current.CurrentProject.Id).Assign(format);
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Runs the CloneFormat stored procedure, passing the current project with the source and
        /// target format ids; the target id is chosen by the caller.
        /// </summary>
        public void CloneFormat(Guid sourceFormatId, Guid newFormatId)
        {
            using (var sqlCommand = new SqlCommand())
            {
                sqlCommand.Connection = (SqlConnection)DataContext.Connection;
                sqlCommand.CommandText = "CloneFormat";
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.Parameters.AddWithValue("@projectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                sqlCommand.Parameters.AddWithValue("@sourceFormatId", sourceFormatId).SqlDbType = SqlDbType.UniqueIdentifier;
                sqlCommand.Parameters.AddWithValue("@targetFormatId", newFormatId).SqlDbType = SqlDbType.UniqueIdentifier;

                // The shared DataContext connection is opened only if needed and is not closed
                // here.
                if(sqlCommand.Connection.State != ConnectionState.Open)
                    sqlCommand.Connection.Open();

                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the RemoveFormat stored procedure for this format id within the current project, on
        /// the shared DataContext connection.
        /// </summary>
        public void RemoveFormat(Guid formatId)
        {
            using (var sqlCommand = new SqlCommand())
            {
                sqlCommand.Connection = (SqlConnection)DataContext.Connection;
                sqlCommand.CommandText = "RemoveFormat";
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.Parameters.AddWithValue("@projectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                sqlCommand.Parameters.AddWithValue("@formatId", formatId).SqlDbType = SqlDbType.UniqueIdentifier;
                if (sqlCommand.Connection.State != ConnectionState.Open)
                    sqlCommand.Connection.Open();

                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Approves records in a fixed order, calling onProgress after each of four stages; its
        /// return value is ignored. Null records returns before any stage runs.
        /// </summary>
        public void ApproveToOutput(Dictionary<RawData, DataTable> records, Func<bool> onProgress = null)
        {
            if (records == null)
                return;
            var recordIds = records.Keys.Select(i => i.ProductItemId).ToList();
            // The approval procedure receives ProductItemId values, while the bulk copies below
            // write RawData.Id as well.
            ExecuteStructuredIdProcedure(recordIds);
            if (onProgress != null) onProgress();
            BulkCopyRawData(records);
            if (onProgress != null) onProgress();
            BulkCopyRawDataColumns(records);
            if (onProgress != null) onProgress();
            // Checksums are saved before LogApproval, so the log entry is written after all record
            // data is stored.
            SaveOutputHashes(records);
            LogApproval();
            if (onProgress != null) onProgress();
        }
        /// <summary>
        /// Records an approval entry for the current project through the UpdateApproveLog call on
        /// the DataContext.
        /// </summary>
        public void LogApproval()
        {
            DataContext.UpdateApproveLog(Session.Current.CurrentProject.Id);                
        }
        /// <summary>
        /// The table name must equal both the destination table and the name FillBulkRow checks;
        /// its columns are mapped by matching name.
        /// </summary>
        private void BulkCopyRawData(Dictionary<RawData, DataTable> records)
        {
            var statisticColumsTable = new DataTable("tempProductItemsStatistics");
            statisticColumsTable.Columns.Add(new DataColumn("Id", typeof(Guid)));
            statisticColumsTable.Columns.Add(new DataColumn("Data", typeof(string)));
            statisticColumsTable.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));
            statisticColumsTable.Columns.Add(new DataColumn("ItemName", typeof(string)));
            statisticColumsTable.Columns.Add(new DataColumn("UserName", typeof(string)));
            BulkCopyTable(records, statisticColumsTable);
        }

        /// <summary>
        /// Holds one row per attribute cell; the name "tempOutputAttributeValuesStatistics" selects
        /// this branch in FillBulkRow.
        /// </summary>
        private void BulkCopyRawDataColumns(Dictionary<RawData, DataTable> records)
        {
            var statisticColumsTable = new DataTable("tempOutputAttributeValuesStatistics");
            statisticColumsTable.Columns.Add(new DataColumn("Id", typeof(Guid)));
            statisticColumsTable.Columns.Add(new DataColumn("ProductAttributeValueId", typeof(Guid)));
            statisticColumsTable.Columns.Add(new DataColumn("AttributeName", typeof(string)));
            statisticColumsTable.Columns.Add(new DataColumn("AttributeValue", typeof(string)));

            BulkCopyTable(records, statisticColumsTable);

        }

        /// <summary>
        /// Opens a separate bulk-copy connection from the session connection string, maps each
        /// column to the same name, and writes the table in chunks.
        /// </summary>
        private static void BulkCopyTable(Dictionary<RawData, DataTable> records, DataTable statisticColumsTable)
        {
            using (var bulkInsert = new SqlBulkCopy(Session.Current.Connection.ConnectionString))
            {
                // BatchSize sets how many rows SqlBulkCopy sends to the server per batch within
                // each WriteToServer call.
                bulkInsert.BatchSize = 100;
                bulkInsert.DestinationTableName = statisticColumsTable.TableName;
                foreach (DataColumn column in statisticColumsTable.Columns)
                {
                    bulkInsert.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }

                //write by 10 000 records
                var count = 0;
                foreach (var re in records)
                {
                    FillBulkRow(statisticColumsTable, re, ref count);
                    // The check runs after each whole record, so a chunk can pass 10000 rows: at
                    // 9998 rows, a record with six attribute cells makes 10004 before the write.
                    if (count >= 10000)
                    {
                        bulkInsert.WriteToServer(statisticColumsTable);
                        count = 0;
                        // Rows are cleared after each write so that rows already sent are not sent
                        // again in the next chunk.
                        statisticColumsTable.Rows.Clear();
                    }
                }
                // Writes the last partial chunk; with no records nothing is sent.
                if (count > 0)
                {
                    bulkInsert.WriteToServer(statisticColumsTable);
                }
            }
        }

        /// <summary>
        /// Adds rows for one record and raises count by the number of rows added; an unknown table
        /// name adds nothing.
        /// </summary>
        private static void FillBulkRow(DataTable statisticColumsTable, KeyValuePair<RawData, DataTable> re, ref int count)
        {
            var rawData = re.Key;
            if (statisticColumsTable.TableName == "tempProductItemsStatistics")
            {
                var row = statisticColumsTable.NewRow();
                count++;
                row["Id"] = rawData.Id;
                row["Data"] = rawData.Data;
                row["ProductItemId"] = rawData.ProductItemId;
                row["ItemName"] = rawData.ItemName;
                // Every row carries the full name of the user in the current session.
                row["UserName"] = Session.Current.User.FullName;
                statisticColumsTable.Rows.Add(row);
            }
            else if (statisticColumsTable.TableName == "tempOutputAttributeValuesStatistics")
            {
                var innerTable = re.Value;
                // One row is made for each cell of the record's inner table: 2 rows by 3 columns
                // give 6 rows, each with a new Id.
                foreach (DataRow innerTableRow in innerTable.Rows)
                {
                    foreach (DataColumn col in innerTable.Columns)
                    {
                        var row = statisticColumsTable.NewRow();
                        count++;
                        row["Id"] = Guid.NewGuid();
                        // The RawData Id is the value stored here, not the ProductItemId.
                        row["ProductAttributeValueId"] = rawData.Id;
                        row["AttributeName"] = col.ColumnName;
                        // Each cell is stored as its ToString text, with the column name as
                        // AttributeName.
                        row["AttributeValue"] = innerTableRow[col].ToString();
                        statisticColumsTable.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a checksum over every cell value except the CheckSum, Status, Source_Id and
        /// ProductItemId columns.
        /// </summary>
        private string ComputeContentHash(RawData re, DataTable innerTable)
        {
            var sb = new StringBuilder();

            var sortedValues = new SortedList<string>();
            foreach (DataRow innerTableRow in innerTable.Rows)
            {
                foreach (DataColumn col in innerTable.Columns)
                {
                    var val = innerTableRow[col].ToString();
                    // Adjust delimeter list, if you want to change fields to use in the update

                    if (col.ColumnName != "CheckSum" && col.ColumnName != "Status" && col.ColumnName != "Source_Id" && col.ColumnName != "ProductItemId") 
                    {
                        // Values are collected from all inner rows into one list, so values from
                        // different rows are not kept apart.
                        sortedValues.Add(val);
                    }
                    
                }
            }
            for (int i = 0; i < sortedValues.Count; i++)
            {
                // Each value is wrapped in brackets: values "A" and "B" become "[A][B]", which
                // marks where values start and end.
                sb.AppendFormat("[{0}]", sortedValues[i]);
            }
            // A record with no BestDefinitionId (null or Guid.Empty) gets an empty string instead
            // of the MD5 hash.
            return re.BestDefinitionId == null || re.BestDefinitionId == Guid.Empty
                ? string.Empty
                : CryptoUtils.GetMd5Hash(sb.ToString());
        }

        /// <summary>
        /// Builds the same bracketed text and hash as ComputeContentHash and stores the result for
        /// the record's ProductItemId through UpdateProductItemHash.
        /// </summary>
        private void SaveItemHash(RawData re, DataTable innerTable)
        {
            var sb = new StringBuilder();

            var sortedValues = new SortedList<string>();
            foreach (DataRow innerTableRow in innerTable.Rows)
            {
                foreach (DataColumn col in innerTable.Columns)
                {
                    var val = innerTableRow[col].ToString();
                    // Adjust delimeter list, if you want to change fields to use in the update

                    if (col.ColumnName != "CheckSum" && col.ColumnName != "Status" && col.ColumnName != "Source_Id" && col.ColumnName != "ProductItemId")
                    {
                        sortedValues.Add(val);
                    }
                    
                }
            }
            for (int i = 0; i < sortedValues.Count; i++)
            {
                sb.AppendFormat("[{0}]", sortedValues[i]);
            }
            var hash = re.BestDefinitionId == null || re.BestDefinitionId == Guid.Empty
                ? string.Empty
                : CryptoUtils.GetMd5Hash(sb.ToString());
            
            DataContext.UpdateProductItemHash(re.ProductItemId, hash);
            
        }

        /// <summary>
        /// Uses its own DMDataContext created from the same connection string, so this procedure
        /// runs on a separate connection that is closed in finally.
        /// </summary>
        private void ExecuteStructuredIdProcedure(List<Guid> productItemIds)
        {
            var dm = new DMDataContext(DataContext.Connection.ConnectionString, true);

            var sqlCommand = new SqlCommand("ApproveMatchingRecordsByIds");

            try
            {

                sqlCommand.CommandType = CommandType.StoredProcedure;

                sqlCommand.Connection = dm.Connection as SqlConnection;

                var tableValues = new DataTable();
                tableValues.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));

                DataRow dr;
                foreach (var guid in productItemIds)
                {
                    dr = tableValues.NewRow();
                    dr["ProductItemId"] = guid;
                    tableValues.Rows.Add(dr);
                }

                // The ids go as a table-valued parameter of type [dbo].UUIDTable with one
                // ProductItemId column; an empty list sends an empty table.
                var parameter = new SqlParameter("@productItemIds", tableValues)
                {
                    SqlDbType = SqlDbType.Structured,
                    TypeName = "[dbo].UUIDTable"
                };

                sqlCommand.Parameters.Add(parameter);

                if (sqlCommand.Connection.State == ConnectionState.Closed)
                {
                    sqlCommand.Connection.Open();
                }
                try
                {
                    sqlCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // Errors are logged and not rethrown, so ApproveToOutput goes on to the bulk
                    // copies even when this procedure fails.
                    log.Error("CreateStatisticsRecordsByIds CommandTimeout", e);
                }
            }
            finally
            {
                sqlCommand.Dispose();
                dm.Connection.Close();
                dm.Dispose();
            }
        }

        /// <summary>
        /// Sends every record's ProductItemId with its checksum from ComputeContentHash in one
        /// table-valued call to tempUpdateProductItemCheckSumNEW.
        /// </summary>
        private void SaveOutputHashes(Dictionary<RawData, DataTable> records)
        {
            var sqlCommand = new SqlCommand("tempUpdateProductItemCheckSumNEW");
            try
            {

            sqlCommand.CommandType = CommandType.StoredProcedure;

            // This uses the shared DataContext connection, which is opened if closed and left
            // open, unlike the separate connection above.
            sqlCommand.Connection = DataContext.Connection as SqlConnection;
            var tableValues = new DataTable();
            tableValues.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));
            tableValues.Columns.Add(new DataColumn("CheckSum", typeof(string)));
            DataRow dr;
            foreach (var record in records)
            {
                dr = tableValues.NewRow();
                dr["ProductItemId"] = record.Key.ProductItemId;
                dr["CheckSum"] = ComputeContentHash(record.Key, record.Value);
                tableValues.Rows.Add(dr);
            }

            // The DataTable's columns, ProductItemId then CheckSum, are passed as the table type
            // [dbo].[tempProductItemTableType].
            var parameter = new SqlParameter("@productItems", tableValues)
            {
                SqlDbType = SqlDbType.Structured,
                TypeName = "[dbo].[tempProductItemTableType]"
            };

            sqlCommand.Parameters.Add(parameter);

            if (sqlCommand.Connection.State == ConnectionState.Closed)
            {
                sqlCommand.Connection.Open();
            }
            try
            {
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A failure here is logged and swallowed, and ApproveToOutput still goes on to
                // LogApproval.
                log.Error("tempUpdateProductItemCheckSumNEW CommandTimeout", e);
            }
            }
            finally
            {
                // Only the command is disposed; the connection belongs to the DataContext.
                sqlCommand.Dispose();
            }
        }
    }
}

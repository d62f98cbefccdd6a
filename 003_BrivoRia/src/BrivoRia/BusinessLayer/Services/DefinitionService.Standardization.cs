/*
 * Edits standardization settings on property definitions, checks rules, reads the project's
 * maximum nesting level, sets product item status, and bulk-loads raw data into the database. Some
 * methods change rows through the LINQ-to-SQL DataContext and persist them with SubmitChanges.
 * Others run stored procedures on the DataContext's own connection, opening it when needed. The
 * bulk-copy helpers open a separate connection from the session's connection string, turn each
 * RawData and its attribute table into rows for either the RawData or the ItemAttribute table, and
 * send them in chunks of roughly 10000 rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Storage;
using BrivoRia.Storage.MsSqlStorage;
using log4net;

using Data = BrivoRia.Core.Entities.Data;
using DBNull = System.DBNull;
using Definition = BrivoRia.Storage.MsSqlStorage.Definition;
using PropertyInfo = BrivoRia.Core.Entities.PropertyInfo;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        #region Public Methods

        public void SetAttributeAsNotInherited(Guid definitionId, Guid propertyId)
        {
            PropertyDefinition propertyDefinition =
                DataContext.PropertyDefinitions.FirstOrDefault(
                    item => item.DefinitionId == definitionId && item.PropertyId == propertyId);

            // A missing row for the pair is not an error, so nothing changes in that case.
            if (null != propertyDefinition && propertyDefinition.IsInherited)
            {
                propertyDefinition.IsInherited = false;
            }

            // This runs even when nothing was modified, and it also submits any other pending
            // changes already tracked by the context.
            DataContext.SubmitChanges();
        }

        public void UpdatePropertiesForStandardization(Guid definitionId, Guid propertyId, double? score, double? treshold,
            bool isPrimary, bool IsIgnoreEmptyValue)
        {
            using (SqlCommand updatePropertiesForStandardization = new SqlCommand())
            {
                updatePropertiesForStandardization.Connection = (SqlConnection)DataContext.Connection;
                updatePropertiesForStandardization.CommandType = CommandType.StoredProcedure;
                updatePropertiesForStandardization.CommandText = "sdr_UpdatePropertiesForStandardization";
                updatePropertiesForStandardization.Parameters.AddWithValue("@DefinitionId", definitionId).SqlDbType =
                    SqlDbType.UniqueIdentifier;
                updatePropertiesForStandardization.Parameters.AddWithValue("@PropertyId", propertyId).SqlDbType =
                    SqlDbType.UniqueIdentifier;
                // A null score or threshold becomes DBNull so the procedure receives SQL NULL; the
                // double is sent with the parameter typed as Decimal.
                updatePropertiesForStandardization.Parameters.AddWithValue("@Score", score.HasValue ? (object)score : DBNull.Value).
                    SqlDbType = SqlDbType.Decimal;
                updatePropertiesForStandardization.Parameters.AddWithValue("@Treshold",
                    treshold.HasValue ? (object)treshold : DBNull.Value).SqlDbType = SqlDbType.Decimal;
                updatePropertiesForStandardization.Parameters.AddWithValue("@IsPrimary", isPrimary).SqlDbType =
                    SqlDbType.Bit;
                updatePropertiesForStandardization.Parameters.AddWithValue("@IsIgnoreEmptyValue", IsIgnoreEmptyValue).
                    SqlDbType = SqlDbType.Bit;

                // The command borrows the DataContext's connection and opens it only if needed;
                // disposing the command at the end of the using block leaves the connection open.
                if (updatePropertiesForStandardization.Connection.State != ConnectionState.Open)
                {
                    updatePropertiesForStandardization.Connection.Open();
                }

                updatePropertiesForStandardization.ExecuteNonQuery();
            }
        }

        public void UpdatePropertiesForStandardization(IList<PropertyInfo> selectedPropertyInfoList)
        {
            if (null == selectedPropertyInfoList || selectedPropertyInfoList.Count == 0)
            {
                return;
            }

            ImportSettings importSettings = ImportSettings.Current;
            bool createSpecialAttribute = importSettings.CreateSpecialAttribute;
            // Every entry is assumed to share the first entry's definition; entries with a
            // different DefinitionId never match a loaded row and are ignored.
            Guid definitionId = selectedPropertyInfoList[0].DefinitionId;

            // The lock covers the load, the modifications and the submit, so code locking the same
            // object cannot interleave with this sequence.
            lock (lock_object)
            {
                // The filter reduces to createSpecialAttribute || !IsSpecial, so with the setting
                // off, special properties keep their stored values even if they are selected.
                // ToList runs the query once before the rows are edited.
                foreach (
                    PropertyDefinition item in
                        DataContext.PropertyDefinitions.Where(
                            item =>
                                item.DefinitionId == definitionId &&
                                (createSpecialAttribute || !createSpecialAttribute && !item.IsSpecial)).ToList())
                {
                    PropertyDefinition propertyDef = item;
                    // Linear search of the selection for each row; if the list holds duplicates
                    // for one property, the first entry wins.
                    PropertyInfo propertyInfo =
                        selectedPropertyInfoList.FirstOrDefault(
                            info => info.PropertyId == propertyDef.PropertyId && info.DefinitionId == propertyDef.DefinitionId);
                    if (null != propertyInfo)
                    {
                        // The explicit double-to-decimal cast throws OverflowException for NaN,
                        // infinity or values outside the decimal range.
                        item.Score =
                            propertyInfo.Score.HasValue ? (decimal?)(decimal)propertyInfo.Score.GetValueOrDefault() : null;
                        item.Treshold =
                            propertyInfo.Treshold.HasValue
                                ? (decimal?)(decimal)propertyInfo.Treshold.GetValueOrDefault()
                                : null;
                        item.IsPrimary = propertyInfo.IsPrimary;
                        item.IsIgnoreEmptyValue = propertyInfo.IsIgnoreEmptyValue;
                    }
                }

                DataContext.SubmitChanges();
            }
        }
        /// <summary>
        /// Gets the max nesting level.
        /// </summary>
        /// <returns>Return max nesting level.</returns>
        public short GetMaxNestingLevel()
        {
            // Stays 0 when the procedure returns no value.
            short result = 0;
            using (SqlCommand getMaxNestingLevel = new SqlCommand())
            {
                getMaxNestingLevel.Connection = (SqlConnection)DataContext.Connection;
                getMaxNestingLevel.CommandType = CommandType.StoredProcedure;
                getMaxNestingLevel.CommandText = "sdr_GetDefinitionMaxNestingLevel";

                // The project comes from the current session, so the result is scoped to the open
                // project.
                SqlParameter projectId = getMaxNestingLevel.Parameters.AddWithValue("ProjectId", Session.Current.CurrentProject.Id);
                projectId.SqlDbType = SqlDbType.UniqueIdentifier;
                projectId.Direction = ParameterDirection.Input;

                SqlParameter retval = new SqlParameter("RetVal", SqlDbType.SmallInt) { Direction = ParameterDirection.ReturnValue };
                getMaxNestingLevel.Parameters.Add(retval);

                if (getMaxNestingLevel.Connection.State != ConnectionState.Open)
                {
                    getMaxNestingLevel.Connection.Open();
                }
                getMaxNestingLevel.ExecuteNonQuery();
                if (retval.Value != DBNull.Value)
                {
                    // The returned object is unboxed as int and then narrowed to short.
                    result = (short)((int)retval.Value);
                }
            }
            return result;
        }
       
        /// <summary>
        /// Determines whether [is rules for property definition exists] [the specified definition id].
        /// </summary>
        /// <param name="definitionId">The definition id.</param>
        /// <param name="propertyId">The property id.</param>
        /// <returns>
        /// 	<c>true</c> if [is rules for property definition exists] [the specified definition id]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRulesForPropertyDefinitionExists(Guid definitionId, Guid propertyId)
        {
            List<Guid> rulesWithSuchDefinitionId =
                DataContext.Rules.Where(item => item.DefinitionId == definitionId && item.PropertyId == propertyId)
                    .Select(item => item.Id).ToList();

            // True when at least one Rule matches both the definition and the property.
            return rulesWithSuchDefinitionId.Count > 0;
        }

        /// <summary>
        /// Updates the product item execution status.
        /// </summary>
        /// <param name="productItemId">The product item id.</param>
        /// <param name="status">The status.</param>
        public void UpdateProductItemStatus(Guid productItemId, int status)
        {
            // The status code is passed through unchanged to the DataContext routine.
            DataContext.SetProductItemStatus(productItemId, status);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The table is a reusable buffer: its name picks the destination table, and its columns
        /// are mapped by identical names on both sides.
        /// </summary>
        private static void BulkCopyRows(Dictionary<RawData, DataTable> data, DataTable table)
        {
            using (var sqlBulkCopy = new SqlBulkCopy(Session.Current.Connection.ConnectionString))
            {
                // Each WriteToServer call sends its rows to the server in batches of 100.
                sqlBulkCopy.BatchSize = 100;
                sqlBulkCopy.DestinationTableName = table.TableName;
                foreach (DataColumn column in table.Columns)
                {
                    sqlBulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                int itemCount = 0;
                foreach (var pair in data)      
                {
                    // A table named neither RawData nor ItemAttribute gets no rows, so itemCount
                    // stays 0 and nothing is written.
                    AppendRowsForTable(table, pair, ref itemCount);
                    // The limit is checked only after a whole pair is appended, so a flush can
                    // exceed 10000 rows; for example, 9990 buffered rows plus a pair adding 60
                    // attribute rows give a write of 10050.
                    if (itemCount >= 10000)
                    {
                        sqlBulkCopy.WriteToServer(table);
                        itemCount = 0;
                        // Clearing after each write keeps those rows from being sent again on the
                        // next flush.
                        table.Rows.Clear();
                    }
                }
                // The remaining rows are flushed here, and they stay in the table after the method
                // returns.
                if (itemCount > 0)
                {
                    sqlBulkCopy.WriteToServer(table);
                }
            }
        }

        /// <summary>
        /// Appends rows for one pair to the buffer and increases itemCount by the number of rows
        /// added.
        /// </summary>
        private static void AppendRowsForTable(DataTable table, KeyValuePair<RawData, DataTable> pair, ref int itemCount)
        {
            var rawdata = pair.Key;
            if (table.TableName == "RawData")
            {
                var dataRow = table.NewRow();
                itemCount++;
                dataRow["Id"] = rawdata.Id;
                dataRow["Data"] = rawdata.Data;
                dataRow["ProductItemId"] = rawdata.ProductItemId;
                dataRow["RawDataName"] = rawdata.ItemName;
                // Every inserted RawData row is stamped with the full name of the session's
                // current user.
                dataRow["CreatedBy"] = Session.Current.User.FullName;
                table.Rows.Add(dataRow);
            }
            else if (table.TableName == "ItemAttribute")
            {
                var sourceTable = pair.Value;
                // One attribute row is created per cell. A source table with 3 rows and 4 columns
                // yields 12 rows, each with a new Guid, its column name as AttributeName, and the
                // cell's text as Value.
                foreach (DataRow sourceRow in sourceTable.Rows)
                {
                    foreach (DataColumn column in sourceTable.Columns)
                    {
                        var dataRow = table.NewRow();
                        itemCount++;
                        dataRow["Id"] = Guid.NewGuid();
                        dataRow["RawDataItemId"] = rawdata.Id;
                        dataRow["AttributeName"] = column.ColumnName;
                        dataRow["Value"] = sourceRow[column].ToString();
                        table.Rows.Add(dataRow);
                    }
                }
            }
        }

        #endregion
    }
}

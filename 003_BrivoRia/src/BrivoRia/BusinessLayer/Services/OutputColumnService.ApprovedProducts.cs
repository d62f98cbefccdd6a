/*
 * Builds and stores product output data for the current session project.
 * GetApprovedProductsDataTable reads each product item's output name/value pairs through a chain
 * of joins and pivots them into one DataTable row per item, with id and approval status columns,
 * and OrderColumns then fixes the column order. SaveStandards goes the other way for a standard:
 * it unpivots a DataTable into one name/value row per filled cell and bulk-copies those rows to
 * the server. DeleteByIds passes a list of ids, together with the project id, to a stored
 * procedure as a table-valued parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using Records;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IDisposable, IOutputColumnService
    {
        public OutputTable GetApprovedProductsDataTable(string idColumnName)
        {
            string[] excludedColumns = new string[]
            {
                StringResolver.DecodeString(-216905597),
                StringResolver.DecodeString(-216908225),
                StringResolver.DecodeString(-216908288),
                StringResolver.DecodeString(-216904086)
            };

            // Only items of the current project whose project and data set pair has a selection
            // are kept. Each output data column becomes one flat entry, and sorting by item id
            // keeps an item's entries next to each other, which the row-building loop relies on.
            var columns = DataContext.ProductItems
                .Where(item => item.ProjectId == Session.Current.CurrentProject.Id)
                .Join(DataContext.DataSetSelections,
                    item => new { item.ProjectId, item.DataSetId },
                    selection => new { selection.ProjectId, selection.DataSetId },
                    (item, selection) => item)
                .Join(DataContext.OutputDatas,
                    item => item.Id,
                    data => data.ProductItemId,
                    (item, data) => new { data.ProductItemId, data.Id, item.Status })
                .Join(DataContext.OutputDataColumns,
                    data => data.Id,
                    column => column.OutputDataId,
                    (data, column) => new { data.ProductItemId, data.Status, column.ColumnName, column.ColumnValue })
                .OrderBy(data => data.ProductItemId)
                .Select(column => new { column.ProductItemId, column.Status, column.ColumnName, column.ColumnValue })
                .ToList();

            string statusColumnName = StringResolver.DecodeString(-216914184);
            DataTable table = new DataTable();
            table.Columns.Add(idColumnName, typeof(Guid));
            table.Columns.Add(statusColumnName, typeof(string));

            // With no entries, the table still has its id and status columns but no rows.
            if (columns.Count == 0)
            {
                return new OutputTable { DataTableOutput = table, Outcome = new Dictionary<string, int>() };
            }

            DataRow row = null;
            Guid? previousId = null;
            foreach (var column in columns)
            {
                // Excluded names neither add a column nor start a new row, so an item whose
                // entries are all excluded gets no row.
                if (!excludedColumns.Contains(column.ColumnName))
                {
                    if (!table.Columns.Contains(column.ColumnName))
                    {
                        // Columns added here default to string type, and they stay DBNull for
                        // items that lack that name.
                        table.Columns.Add(column.ColumnName);
                    }
                    // A new row starts whenever the item id differs from the previous kept entry.
                    // Because entries are sorted by item id, each item gets a single row, and a
                    // repeated column name within one item overwrites the earlier value.
                    if (!previousId.HasValue || previousId.Value != column.ProductItemId)
                    {
                        row = table.NewRow();
                        table.Rows.Add(row);
                        row[idColumnName] = column.ProductItemId;
                        // Enum.GetName returns null for a status with no named member, so such a
                        // status is shown with the name of the enum's default value instead.
                        row[statusColumnName] = Enum.GetName(typeof(ApproveStatus), column.Status)
                            ?? Enum.GetName(typeof(ApproveStatus), default(ApproveStatus));
                    }
                    row[column.ColumnName] = column.ColumnValue;
                    previousId = column.ProductItemId;
                }
            }

            OrderColumns(table);
            return new OutputTable { DataTableOutput = table, Outcome = new Dictionary<string, int>() };
        }

        private void OrderColumns(DataTable table)
        {
            // A value of -1 marks a column with no position yet. Names in the lists below that the
            // table lacks are simply skipped by the ContainsKey checks.
            Dictionary<string, int> positions = table.Columns.Cast<DataColumn>()
                .ToDictionary(column => column.ColumnName, column => -1);
            int position = 0;

            // The second entry resolves from the same value as the status column name in
            // GetApprovedProductsDataTable, so the status column is placed among these leading
            // columns.
            string[] leadingColumns = new string[]
            {
                StringResolver.DecodeString(-216909694),
                StringResolver.DecodeString(-216914184),
                StringResolver.DecodeString(-216904124),
                StringResolver.DecodeString(-216908270),
                StringResolver.DecodeString(-216904177),
                StringResolver.DecodeString(-216909655),
                StringResolver.DecodeString(-216904136),
                StringResolver.DecodeString(-216904146)
            };
            foreach (string name in leadingColumns)
            {
                if (positions.ContainsKey(name))
                {
                    positions[name] = position++;
                }
            }

            // Numbered names are taken from 1 upward and stop at the first missing number. For
            // example, with numbered columns 1, 2 and 4, only 1 and 2 are placed here, and 4 falls
            // into the sorted remainder.
            int number = 1;
            string numberedName = string.Format(StringResolver.DecodeString(-216902602), number);
            while (positions.ContainsKey(numberedName))
            {
                positions[numberedName] = position++;
                numberedName = string.Format(StringResolver.DecodeString(-216902602), ++number);
            }

            List<string> remaining = positions.Where(pair => pair.Value < 0).Select(pair => pair.Key).ToList();
            // Every other column follows in the list's default string sort order, including the
            // caller's id column unless it matches a leading name.
            remaining.Sort();
            foreach (string name in remaining)
            {
                positions[name] = position++;
            }

            List<string> ordered = positions.OrderBy(pair => pair.Value).Select(pair => pair.Key).ToList();
            // Setting ordinals from 0 upward keeps earlier placements in place, because each move
            // only shifts columns that have not yet been placed.
            for (int i = 0; i < ordered.Count; i++)
            {
                table.Columns[ordered[i]].SetOrdinal(i);
            }
        }

        private void DeleteByIds(List<Guid> ids)
        {
            using (DMDataContext context = new DMDataContext(DataContext.Connection.ConnectionString, true))
            using (SqlCommand command = new SqlCommand(StringResolver.DecodeString(-216903997)))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)context.Connection;
                command.Parameters.AddWithValue(StringResolver.DecodeString(-216914829), Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                DataTable idTable = new DataTable();
                idTable.Columns.Add(new DataColumn(StringResolver.DecodeString(-216915216), typeof(Guid)));
                idTable.Columns.Add(new DataColumn(StringResolver.DecodeString(-216914904), typeof(Guid)));
                // All four columns are declared, but only the first is filled per id; the other
                // three are sent as DBNull.
                idTable.Columns.Add(new DataColumn(StringResolver.DecodeString(-216913951), typeof(int)));
                idTable.Columns.Add(new DataColumn(StringResolver.DecodeString(-216902920), typeof(decimal)));
                foreach (Guid id in ids)
                {
                    DataRow row = idTable.NewRow();
                    row[StringResolver.DecodeString(-216915216)] = id;
                    idTable.Rows.Add(row);
                }

                SqlParameter idsParameter = new SqlParameter(StringResolver.DecodeString(-216900626), idTable)
                {
                    SqlDbType = SqlDbType.Structured,
                    TypeName = StringResolver.DecodeString(-216903968)
                };
                command.Parameters.Add(idsParameter);

                // The connection is opened only when it is closed.
                if (command.Connection.State == ConnectionState.Closed)
                {
                    command.Connection.Open();
                }
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A failure of the procedure is logged and not rethrown, so the method returns
                    // normally either way.
                    log.Error(StringResolver.DecodeString(-216904039), ex);
                }
            }
        }

        public void SaveStandards(Guid standardId, DataTable standards)
        {
            // The table's name also serves as the bulk copy destination, and each column maps to a
            // server column of the same name.
            DataTable values = new DataTable(StringResolver.DecodeString(-216904410));
            values.Columns.Add(new DataColumn(StringResolver.DecodeString(-216904254), typeof(Guid)));
            values.Columns.Add(new DataColumn(StringResolver.DecodeString(-216915216), typeof(Guid)));
            values.Columns.Add(new DataColumn(StringResolver.DecodeString(-216901840), typeof(string)));
            values.Columns.Add(new DataColumn(StringResolver.DecodeString(-216901855), typeof(string)));

            // The bulk copy opens its own connection from the session's connection string rather
            // than from DataContext.
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(Session.Current.Connection.ConnectionString))
            {
                bulkCopy.BatchSize = 1000;
                bulkCopy.DestinationTableName = values.TableName;
                foreach (DataColumn column in values.Columns)
                {
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }

                // Each kept cell other than the id column becomes its own row. For example, a
                // source row with an id and three filled value columns yields three rows that
                // share standardId and that id, each holding the column name and the value as
                // text.
                foreach (DataRow source in standards.Rows)
                {
                    foreach (DataColumn column in standards.Columns)
                    {
                        if (column.ColumnName == StringResolver.DecodeString(-216915216) || source[column] == null)
                        {
                            continue;
                        }
                        object value = source[column];
                        if (value == DBNull.Value)
                        {
                            continue;
                        }
                        // Only non-empty strings and int values pass. An empty string is skipped,
                        // and so is any other type, such as decimal, bool or DateTime, because it
                        // is neither a string nor an int.
                        if (string.IsNullOrEmpty(value as string) && !(value as int?).HasValue)
                        {
                            continue;
                        }
                        DataRow row = values.NewRow();
                        row[StringResolver.DecodeString(-216904254)] = standardId;
                        row[StringResolver.DecodeString(-216915216)] = source[StringResolver.DecodeString(-216915216)];
                        row[StringResolver.DecodeString(-216901840)] = column.ColumnName;
                        row[StringResolver.DecodeString(-216901855)] = source[column].ToString();
                        values.Rows.Add(row);
                    }
                }

                // All rows are built in memory first and then sent in one WriteToServer call, in
                // batches of 1000 rows with a 300-second timeout.
                bulkCopy.BulkCopyTimeout = 300;
                bulkCopy.WriteToServer(values);
            }
        }
    }
}

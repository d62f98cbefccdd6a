/*
 * Stores matched attribute data for product items and reads it back as a grid with one row per
 * item. Saving runs three ordered stages: the keys' product item ids go to DeleteByIds, then one
 * row per RawData is bulk copied into ProductItem_Data, then one row per cell of each key's
 * DataTable into ProductItem_DataColumn, linked by the RawData Id. Both bulk writes share
 * BulkWriteTable, which buffers rows built by FillTableRows and picks the row shape from the table
 * name. Reading joins items, their data rows and the cell rows, then folds the cells back into one
 * grid row per product item with a column per attribute name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using System.Data.SqlClient;
using OutputColumn = BrivoRia.Storage.MsSqlStorage.OutputColumn;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IDisposable, IOutputColumnService
    {
        #region [ Bussiness methods ]

        /// <summary>
        /// Replaces the stored item and attribute rows for every key in data. The optional callback
        /// runs after each of the three stages; its return value is ignored.
        /// </summary>
        public void SaveMatchedAttributes(Dictionary<RawData, DataTable> data, Func<bool> doProgressStep = null)
        {
            if (data == null)
                return;

            // Ids come from the keys, so two keys with the same ProductItemId put that id in the
            // list twice.
            List<Guid> listPid = data.Keys.Select(p => p.ProductItemId).ToList();
            DeleteByIds(listPid);

            if (doProgressStep != null)
                doProgressStep();
            
            // The cell rows written next carry the RawData Id in ProductItemDataId, so the data
            // rows are written first.
            BuildRawDataTable(data);

            if (doProgressStep != null)
                doProgressStep();

            BuildDataSetColumnTable(data);

            if (doProgressStep != null)
                doProgressStep();
        }

        private void BuildRawDataTable(Dictionary<RawData, DataTable> data)
        {
            // The table name is both the bulk copy destination and the switch that FillTableRows
            // uses to choose the row shape.
            var dt = new DataTable("ProductItem_Data");
            dt.Columns.Add(new DataColumn("Id", typeof (Guid))); 
            dt.Columns.Add(new DataColumn("Data", typeof (string)));
            dt.Columns.Add(new DataColumn("ProductItemId", typeof(Guid))); 
            dt.Columns.Add(new DataColumn("UserName", typeof(string)));

            BulkWriteTable(data, dt);
        }

        private void BuildDataSetColumnTable(Dictionary<RawData, DataTable> data)
        {
            DataTable dt = new DataTable("ProductItem_DataColumn"); 
            dt.Columns.Add(new DataColumn("Id", typeof(System.Guid)));
            dt.Columns.Add(new DataColumn("ProductItemDataId", typeof(Guid))); 
            dt.Columns.Add(new DataColumn("ColumnName", typeof(string)));
            dt.Columns.Add(new DataColumn("ColumnValue", typeof(string)));

            BulkWriteTable(data, dt);
        }

            private static void BulkWriteTable(Dictionary<RawData, DataTable> data, DataTable dt)
            {
                // The bulk copy opens its own connection from the session's connection string
                // rather than using that connection object.
                using (var bulkCopy = new SqlBulkCopy(Session.Current.Connection.ConnectionString))
                {
                    int counter;
                    bulkCopy.BatchSize = 100;
                    bulkCopy.DestinationTableName = dt.TableName;
                    
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Source and destination columns are mapped by identical names, so the
                        // DataTable column names must match the database columns.
                        bulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                    }

                    counter = 0;
                    //foreach (rawData, data pair)
                    foreach (var pair in data)
                    {
                        FillTableRows(dt, pair, ref counter);

                        // The limit is checked only after a whole pair, so it can be passed. For
                        // example, a key whose table has 50 rows and 300 columns adds 15000 cell
                        // rows before one write.
                        if (counter >= 10000)
                        {
                            bulkCopy.WriteToServer(dt);
                            counter = 0;
                            // Clearing the buffer keeps the next write from sending these rows
                            // again.
                            dt.Rows.Clear();
                        }
                    }

                    // Sends whatever is left after the last full flush; with no pairs nothing is
                    // written.
                    if (counter > 0)
                    {
                        bulkCopy.WriteToServer(dt);
                    }
                }
            }



        private static void FillTableRows(DataTable tempDataTable, KeyValuePair<RawData, DataTable> pair, ref int counter)
        {
            DataRow itemRow;
            var rd = pair.Key;

            // Any other table name adds no rows and leaves the counter unchanged.
            if (tempDataTable.TableName == "ProductItem_Data")
            {
                itemRow = tempDataTable.NewRow();
                counter++;

                itemRow["Id"] = rd.Id;
                itemRow["Data"] = rd.Data;
                itemRow["ProductItemId"] = rd.ProductItemId;
                itemRow["UserName"] = Session.Current.User.FullName;

                tempDataTable.Rows.Add(itemRow);
            }
            else if (tempDataTable.TableName == "ProductItem_DataColumn")
            {
                var dt = pair.Value;

                // Each cell becomes its own row, so a table with 3 rows and 4 columns yields 12
                // rows under the same ProductItemDataId.
                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn c in dt.Columns)
                    {
                        DataRow r = tempDataTable.NewRow();
                        counter++;

                        r["Id"] = Guid.NewGuid();
                        r["ProductItemDataId"] = rd.Id;
                        r["ColumnName"] = c.ColumnName;
                        // A DBNull cell is stored as an empty string.
                        r["ColumnValue"] = dr[c].ToString();

                        tempDataTable.Rows.Add(r);
                    }
                }
            }
        }



        public Entities.OutputTable GetMatchedAttributesDataTable(Guid dataSetId, string itemDefinition)
        {
            // Only items in the current project whose BestDefinitionId equals the requested data
            // set are kept.
            var itemDefById = DataContext.ProductItems.Where
                (p => p.ProjectId == Session.Current.CurrentProject.Id && p.BestDefinitionId == dataSetId);

            var itemDefinitionById = DataContext.DataSetSelections;

            // Keeps items that have a DataSetSelections row with the same project and data set; an
            // item matching two such rows comes out twice.
            var resultByDefinitionId =
                itemDefById.Join(
                    itemDefinitionById, p => new {p.ProjectId, p.DataSetId}, p => new {p.ProjectId, p.DataSetId},
                    (p, q) => p);
                  
            var itemDatas = DataContext.ProductItem_Datas;

            // Status is carried along from the item because the cell rows do not hold it.
            var productItemData = resultByDefinitionId.Join(itemDatas, p => p.Id, p => p.ProductItemId,
                (p, q) => new {pid = q, p.Status});

            var itemAttributes = DataContext.ProductItem_DataColumns;

            var re = productItemData.Join(itemAttributes, p => p.pid.Id, p => p.ProductItemDataId,
                (p, q) => new
                {
                    p.pid.Id,
                    p.pid.ProductItemId,
                    p.Status,
                    q.ColumnName,
                    q.ColumnValue
                });

            // Sorting by data row Id keeps the cells of one data row together, which the pivot
            // loop below relies on. ToList runs the query here.
            var r = re.OrderBy(p => p.Id)
                .Select(
                    p =>
                        new {p.ProductItemId, p.Status, p.ColumnName, p.ColumnValue}).ToList();

            var dt = new DataTable();
            dt.Columns.Add(itemDefinition, typeof (Guid));
            dt.Columns.Add("Selected", typeof (bool)).Caption = "Select";
            dt.Columns.Add("Status", typeof(string));
            // With no cells the table has only its three fixed columns and no rows.
            if (r.Count == 0)
            {
                return new Entities.OutputTable {DataTableOutput = dt, Outcome = new Dictionary<string, int>()};
            }

            DataRow row = null;
            Guid? recId = null;
            foreach (var alpha in r)
            {
                if (!dt.Columns.Contains(alpha.ColumnName))
                {
                    dt.Columns.Add(alpha.ColumnName);
                }
                // A new grid row starts whenever the product item changes. For example, item ids
                // A, A, B produce two rows, and a second data row for A right after the first
                // merges into A's row.
                if (recId != alpha.ProductItemId)
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                    row[itemDefinition] = alpha.ProductItemId;
                    row["Selected"] = false;
                    // A status value with no ApproveStatus name shows as New.
                    row["Status"] = Enum.GetName(typeof (ApproveStatus), alpha.Status) ??
                                    Enum.GetName(typeof (ApproveStatus), ApproveStatus.New);
                }
                // The first pass always creates a row, because recId starts as null and never
                // equals an item id.
                if (row != null)
                {
                    row[alpha.ColumnName] = alpha.ColumnValue;
                }
                recId = alpha.ProductItemId;
            }
            OrderColumns(dt);
            return new Entities.OutputTable {DataTableOutput = dt, Outcome = new Dictionary<string, int>()};
        }
        #endregion
    }
}

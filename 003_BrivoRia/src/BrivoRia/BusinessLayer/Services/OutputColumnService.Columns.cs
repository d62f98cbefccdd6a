/*
 * Manages the output columns of one format in the current project. It reads column names through a
 * stored procedure and builds a column, property and input tree from a query result. It also adds
 * and deletes column records through the data context, and keeps the number of category columns at
 * a requested count. AddOutputColumn, RemoveColumn and GetItemCategoryColumns all filter by
 * Session.Current.CurrentProject, and GetItemCategoryColumns grows or shrinks the set through the
 * first two before reading it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using BrivoRia.Core;
using BrivoRia.Core.Common;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.Utils;
using OutputColumn = BrivoRia.Core.Entities.Data.OutputColumn;
using OutputColumnRecord = BrivoRia.Storage.MsSqlStorage.OutputColumn;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumnRecord, Guid>, IDisposable, IOutputColumnService
    {
        //---------------------------------------------------------------------
        public List<string> GetColumNamesForStandardByCategory(Guid columnId, string category)
        {
            var names = new List<string>();
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = (SqlConnection)DataContext.Connection;
                cmd.CommandText = "GetColumNamesForStandardByCategory";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@columnId", columnId).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@category", category).SqlDbType = SqlDbType.NVarChar;
                // The connection belongs to the data context, so it is opened only when it is not
                // already open and is not closed by this method.
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        // A NULL name becomes an empty string, so the list still holds one entry
                        // for every row the procedure returns.
                        var name = reader["Name"] != DBNull.Value ? (string)reader["Name"] : string.Empty;
                        names.Add(name);
                    }
            }
            return names;
        }
        //---------------------------------------------------------------------
        private static void LoadColumnHierarchy(SortedDictionary<string, ColumnNode> columns, SqlCommand cmd)
        {
            // The caller supplies a command that is ready to execute, and nodes are added to
            // whatever the dictionary already holds.
            using (var dr = cmd.ExecuteReader())
            {
                // Every node's id is taken by pre-incrementing this counter, so Unassigned gets 2,
                // the first new column gets 3, and so on. Ids are therefore unique only within one
                // call.
                int id = 1;
                ColumnNode column;
                IHierarchyNode property;
                var unassigned = new UnassignedColumnNode(++id, "Unassigned");
                // This static flag stays set while rows are read and nodes are attached, and it is
                // cleared after sorting.
                BaseNode.SuppressAutomaticLevelCalculation = true;
                while (dr.Read())
                {
                    //hierharchy by OutputColumn.Name - PropertyName - Pair.Id...

                    var columnFormatId = dr["formatId"] != DBNull.Value ? (Guid?)dr["formatId"] : null;
                    var columnName = dr["Name"] == DBNull.Value ? null : (string)dr["Name"];
                    var propertyName = dr["PropertyName"] == DBNull.Value ? null : (string)dr["PropertyName"];
                    var propertyId = dr["PropertyId"] != DBNull.Value ? (Guid?)dr["PropertyId"] : null;
                    var columnId = dr["id"] != DBNull.Value ? (Guid?)dr["id"] : null;
                    var pairDescr = dr["PairDescription"] == DBNull.Value ? null : (string)dr["PairDescription"];
                    var pairId = dr["Pair_Id"] != DBNull.Value ? (Guid?)dr["Pair_Id"] : null;
                    var definitions = dr["Definitions"] == DBNull.Value ? null : (string)dr["Definitions"];
                    var conversion = dr["Conversion"] == DBNull.Value ? null : (string)dr["Conversion"];
                    var vInputTypeId = dr["InputTypeId"] != DBNull.Value ? (InputTypes?)(InputTypes)dr["InputTypeId"] : null;
                    var outputExample = dr["OutputId"] == DBNull.Value ? null : (string)dr["OutputId"];
                    var output = dr["Output"] == DBNull.Value ? null : (string)dr["Output"];
                    
                    // Rows without a format id are all collected under the single Unassigned node.
                    if (columnFormatId == null)
                    {
                        column = unassigned;
                    }
                    else
                    {
                        //Column node
                        if (!columns.TryGetValue(columnName, out column))
                        {
                            // Columns are keyed only by name, so a later row with the same name
                            // reuses this node even if its format or column id differs.
                            column = new ColumnNode(++id, columnFormatId.Value, columnId ?? Guid.Empty, columnName);
                            columns.Add(columnName, column);
                        }
                    }

                    if (!string.IsNullOrEmpty(propertyName))
                    {
                        // The property is reset for each row. If a row has a property name but no
                        // property id, the property stays null and no input node is built for that
                        // row.
                        property = null;
                        //Property Node
                        if (propertyId != null && !column.ChildNodes.TryGetValue(propertyName, out property))
                        {
                            property = new PropertyNode(++id, propertyId.Value, columnId ?? Guid.Empty, propertyName)
                            {
                                Parent = column,
                                UiParentNodeId = column.UiId
                            };
                        }

                        // The key joins the pair id and the input type, for example
                        // "g_SEP_RegularExpression" for pair g. The same pair under two input
                        // types therefore gives two separate nodes, and null parts format as empty
                        // text.
                        var pairName = string.Format("{0}_SEP_{1}", pairId, vInputTypeId);
                        //Input node
                        if (pairId != null && property != null &&
                            !property.ChildNodes.TryGetValue(pairName, out var input2))
                        {
                            // Only vocabulary-word and regexp inputs build a node; a row with any
                            // other input type, or none, is skipped.
                            switch (vInputTypeId)
                            {
                                case InputTypes.VocabularyWord:

                                    input2 = new VocabularyWordNode(++id, pairId.Value,
                                        columnId ?? Guid.Empty, pairDescr)
                                    {
                                        Output = output
                                    };
                                    break;

                                case InputTypes.RegularExpression:

                                    input2 = new RegexpNode(++id, pairId.Value, 
                                        columnId ?? Guid.Empty, pairDescr)
                                    {
                                        Output = output
                                    };
                                    // A tooltip is attached only when the row carries an output
                                    // example. It shows a title item and one line that prefixes
                                    // the example with a fixed marker.
                                    if (!string.IsNullOrEmpty(outputExample))
                                    {
                                        var ea = new ToolTipControllerShowEventArgs();
                                        ea.SuperTip.Items.Add(new ToolTipTitleItem { Text = "Output Example" });
                                        ea.SuperTip.Items.Add(new ToolTipItem { Text = "___OUTPUT_NAME___: " + outputExample });
                                        ((RegexpNode) input2).ToolTipArgs = ea;
                                    }
                                    
                                    break;
                                
                                default:
                                    // Inside the switch, continue applies to the while loop, so
                                    // the reader moves on to the next row without attaching or
                                    // configuring a node.
                                    continue;
                            }
                            // Definitions and conversion come from the row that first creates this
                            // pair node. Later rows with the same key find the existing node and
                            // leave it unchanged.
                            input2.SetParentNode(property);
                            input2.UiParentNodeId = property.UiId;
                            input2.Definitions = definitions;
                            input2.Conversion = conversion;

                        }
                    }
                }

                // The Unassigned node is added under its name only if no real column already uses
                // that name. Otherwise it is dropped along with any children it collected.
                if (!columns.ContainsKey(unassigned.Name))
                    columns.Add(unassigned.Name, unassigned);
                // Each column sorts only its own children, so the columns are sorted independently
                // of one another.
                Parallel.ForEach(columns.Values, c =>
                {
                    c.SortChildNodesByName();
                });
                BaseNode.SuppressAutomaticLevelCalculation = false;                
            }
        }
        //---------------------------------------------------------------------
        public OutputColumn AddOutputColumn(string name, Guid formatId, OutputColumnType columnType = OutputColumnType.AttributeColumn)
        {
            // A blank or whitespace name returns null without querying or writing anything.
            if (string.IsNullOrWhiteSpace(name))
                return null;
            var columns = DataContext.OutputColumns.Where(c => c.FormatId == formatId && c.ProjectId == Session.Current.CurrentProject.Id).ToList();
            // Names are compared in memory with exact, case-sensitive equality. A match is
            // returned as it is, without inserting a duplicate.
            var column = columns.FirstOrDefault(c => c.Name == name);
            if (column == null)
            {
                int pos;
                // Input columns are numbered upward from 1 after the highest positive position;
                // other types use negative positions starting at -100, e.g. existing -100 and -99
                // give -98.
                if (columnType == OutputColumnType.AttributeColumn)
                    pos = columns.Count(c => c.Pos > 0) == 0 ? 1 : columns.Where(c => c.Pos > 0).Max(c => c.Pos) + 1;
                else
                    pos = columns.Count(c => c.Pos < 0) == 0 ? -100 : columns.Where(c => c.Pos < 0).Max(c => c.Pos) + 1;
                // The column type is stored as the byte value of the enum.
                column = new OutputColumnRecord
                {
                    Id = Guid.NewGuid(),
                    Name = name,
                    FormatId = formatId,
                    Pos = pos,
                    ProjectId = Session.Current.CurrentProject.Id,
                    CreatedBy = Session.Current.User.Id,
                    Type = (byte)columnType
                };
                DataContext.OutputColumns.InsertOnSubmit(column);
                // Changes are submitted at once, so each call that adds a column is its own
                // database round trip.
                DataContext.SubmitChanges();
            }
            var result = new OutputColumn();
            result.Assign(column, false);
            return result;
        }
        //---------------------------------------------------------------------
        public void RemoveColumn(Guid id, Guid formatId)
        {
            // Only the first matching description row is queued for deletion.
            var descr = DataContext.OutputColumn_Descriptions.FirstOrDefault(c =>  c.OutputColumnId == id);
            if (descr != null)
                DataContext.OutputColumn_Descriptions.DeleteOnSubmit(descr);
            // Single throws unless exactly one column matches the id, format and current project,
            // and it throws before anything is submitted.
            DataContext.OutputColumns.DeleteOnSubmit
                (DataContext.OutputColumns.Single(c => c.Id == id && c.FormatId == formatId && c.ProjectId == Session.Current.CurrentProject.Id));
            DataContext.SubmitChanges();
        }
        //---------------------------------------------------------------------
        public List<OutputColumnForDescription> GetItemCategoryColumns(Guid columnId, short count)
        {
            var projectId = Session.Current.CurrentProject.Id;
            // Only category-type columns of this format in the current project are counted.
            var columns = DataContext.OutputColumns.Where(c => c.ProjectId == projectId && c.FormatId == columnId && c.Type == (short) OutputColumnType.CategoryColumn).ToList();
            var cntCol = columns.Count();
            if (cntCol < count)
            {
                // Missing columns are named by continuing the numbering from the current count.
                // For example, 2 existing and a count of 4 adds "Output Column 3" and "Output
                // Column 4". If one of those names already exists, AddOutputColumn returns that
                // column, and the total stays below the count.
                for (var i = cntCol; i < count; i++)
                {
                    AddOutputColumn("Output Column " + (i + 1), columnId, OutputColumnType.CategoryColumn);
                }
            }
            else
            if (cntCol > count)
            {
                // Surplus columns are removed by name. For example, 5 existing and a count of 3
                // removes "Output Column 4" and "Output Column 5". Columns with any other names
                // are kept, so the total can stay above the count.
                for (var i = count; i < cntCol; i++)
                {
                    var column = columns.FirstOrDefault(id => id.Name == "Output Column " + (i + 1));
                    if (column != null)
                        RemoveColumn(column.Id, columnId);
                }
            }
            // The list is read again after the adds or removals and sorted as text, so "Output
            // Column 10" comes before "Output Column 2".
            return GetOutputColumnsForDescription(columnId, false, OutputColumnType.CategoryColumn).OrderBy(c=>c.OutputColumnName).ToList();
        }
    }
}

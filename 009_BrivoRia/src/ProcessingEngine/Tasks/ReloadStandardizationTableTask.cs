/*
 * Loads the standardization list for one standard, reorders its columns and converts numeric text
 * columns, keeping the outcome map in step with any relabelling. SortColumns puts the fixed
 * columns up to the last consecutive Item Category first, then groups each attribute with its
 * value and variations columns. ConvertColumnTypes then builds a typed copy of the table, turning
 * string columns whose values all parse as numbers into double or decimal columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Settings;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Reload table with standardization results")]
    public class ReloadStandardizationTableTask : BaseTask<ReloadStandardizationTableTaskData>
    {
        protected override TaskWorkResult Execute(ReloadStandardizationTableTaskData data)
        {
            DateTime tStart = DateTime.Now;
            Data.Stage = "Loading data from database...";

            OutputTable output;
            using (var outputColumnSvc = ServiceFactory.CreateOutputColumnService(false))
            {
                output = outputColumnSvc.GetStandardizationList(data.CurrentStandardId);
            }
            data.StandardizationTable.Outcome = output.Outcome;

            Data.Stage = "Sorting columns...";
            output.DataTableOutput = ReloadStandardizationTableHelper.SortColumns(output.DataTableOutput, data.StandardizationTable.Outcome);

            Data.Stage = "Changing columns data type...";
            InitProgress(output.DataTableOutput.Columns.Count + output.DataTableOutput.Rows.Count);
            data.StandardizationTable.DataTableOutput = ReloadStandardizationTableHelper.ConvertColumnTypes(output.DataTableOutput, DoProgressStep);
            Data.Stage = "Standardization table formatting finished...";

            TimeSpan tQuery = DateTime.Now - tStart;
            int ms = tQuery.Milliseconds;
            

            return new TaskWorkResult();
        }
    }

    internal static class ReloadStandardizationTableHelper
    {
        /// <summary>
        /// Reorders columns in place and returns the same table. When DisplaySequentialTag is set,
        /// it also relabels attribute captions and re-keys outcome to the new labels. A null table,
        /// or one without rows or columns, comes back untouched.
        /// </summary>
        internal static DataTable SortColumns(DataTable dt, Dictionary<string, int> outcome)
        {
            if (dt == null ||  dt.Rows.Count == 0 || dt.Columns.Count == 0)
                return dt;

            List<string> columnNames = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToList();

            int itemCategory1 = ItemCatIdx(columnNames);
            int maxItemCategoryLevel = MaxItemCategoryLevel(itemCategory1, columnNames);

            // The lookup finds the last consecutive category column. With no category columns it
            // searches for 'Item Category 0', gets -1, and clamps the result to 0.
            itemCategory1 = columnNames.IndexOf($"Item Category {maxItemCategoryLevel}");
            itemCategory1 = itemCategory1 > 0 ? itemCategory1 : 0;

            // Every column after that position is an attribute column to sort. For example, with
            // Item Category 1 to 3 at indices 4 to 6, this takes indices 7 onward.
            var variableColumns = itemCategory1 + 1 < columnNames.Count ? columnNames.GetRange(itemCategory1 + 1, columnNames.Count - itemCategory1 - 1) : new List<string>();

            // Rank within one attribute: 1 for the name column, 2 for its value column, 3 for any
            // variations column (checked last so it wins), and 0 otherwise.
            Func<string, int> orderOfStr = s =>
            {
                int order = 0;
                if (s.Contains("Attribute"))
                {
                    order = s.Contains("Value") ? 2 : 1;
                }
                if (s.Contains("Variations for"))
                    return 3;
                return order;
            };

            // order columns properly:
            // Attribute // Attribute Value // Variations for 'Attribute' 
            // there might be smth like: 
            // Attribute // Attribute Value // Variations for 'Attribute 1'

            variableColumns = variableColumns.AsParallel().OrderBy(s => s,
                Comparer<string>.Create((s1, s2) =>
                {
                    // Stripping the marker words and quotes leaves the attribute key. 'Attribute
                    // 1', 'Attribute Value 1' and "Variations for 'Attribute 1'" all reduce to
                    // '1'.
                    var attributeKey1 = s1.Replace("Attribute", "").Replace("Value", "").Replace("Variations for", "").Trim().Trim('\'').Trim();
                    var attributeKey2 = s2.Replace("Attribute", "").Replace("Value", "").Replace("Variations for", "").Trim().Trim('\'').Trim();

                    // Keys compare ordinally, so '10' sorts before '2'. Equal keys fall back to
                    // the rank above, which gives name, value, variations.
                    int res = string.Compare(attributeKey1, attributeKey2, StringComparison.Ordinal);
                    if (res != 0) return res;

                    return orderOfStr(s1) - orderOfStr(s2);
                })).ToList();


            // move var columns first left
            for (var index = 0; index <= itemCategory1; index++)
                dt.Columns[columnNames[index]].SetOrdinal(index);

            // move var columns second right
            for (var index = 0; index < variableColumns.Count; index++)
            {
                var variableColumnName = variableColumns[index];
                dt.Columns[variableColumnName].SetOrdinal(index + itemCategory1 + 1);
            }

            // rename 'Attribute' 'Attribute Value' 'Variations for ...' sequentially
            if (OutputSettings.Current.DisplaySequentialTag)
            {
                // Old names and their new labels are collected first and applied to outcome
                // afterwards. This way, removing old keys cannot delete a new label that equals
                // another column's old name.
                var attributeNames = new List<string>();
                var attributeNamesOutcome = new List<KeyValuePair<string, int>>();
                // Each plain attribute column advances this counter, and the value and variations
                // columns sorted after it reuse the count. For example, 'Attribute 3' and
                // 'Attribute 5' become 'Attribute 1' and 'Attribute 2'.
                var index = 0;
                foreach (var variableColumnName in variableColumns)
                {
                    // Branch order matters because variations and value names also contain
                    // 'Attribute', so the more specific tests run first.
                    if (variableColumnName.Contains("Variations for"))
                    {
                        var newName =
                            $"Variations for '{$"Attribute {index}"}'";
                        if (outcome.ContainsKey(variableColumnName))
                        {
                            attributeNames.Add(variableColumnName);
                            attributeNamesOutcome.Add(new KeyValuePair<string, int>(newName, outcome[variableColumnName]));
                        }
                        // Only the caption changes; ColumnName stays, so later lookups by name
                        // still work.
                        dt.Columns[variableColumnName].Caption =
                            newName;
                    }
                    else if (variableColumnName.Contains("Value"))
                    {
                        var newName = $"Attribute Value {index}";
                        if (outcome.ContainsKey(variableColumnName))
                        {
                            attributeNames.Add(variableColumnName);
                            attributeNamesOutcome.Add(new KeyValuePair<string, int>(newName, outcome[variableColumnName]));
                        }
                        dt.Columns[variableColumnName].Caption = newName;
                    }
                    else if (variableColumnName.Contains("Attribute"))
                    {
                        var newName = $"Attribute {++index}";
                        if (outcome.ContainsKey(variableColumnName))
                        {
                            attributeNames.Add(variableColumnName);
                            attributeNamesOutcome.Add(new KeyValuePair<string, int>(newName, outcome[variableColumnName]));
                        }
                        dt.Columns[variableColumnName].Caption = newName;
                    }
                }

                attributeNames.ForEach(attributeName =>
                {
                    if (outcome.ContainsKey(attributeName))
                        outcome.Remove(attributeName);
                });

                attributeNamesOutcome.ForEach(pair =>
                {
                    // A new label already in outcome keeps its existing count instead of making
                    // Add throw.
                    if (!outcome.ContainsKey(pair.Key))
                        outcome.Add(pair.Key, pair.Value);
                });
            }

            return dt;
        }
        /// <summary>
        /// Exact, case-sensitive column names that ConvertColumnTypes never makes numeric, even
        /// when every value parses.
        /// </summary>
        private static readonly List<string> sr_lstIgnoredColumns =
        new List<string> {
                "Number of categories",
                "Category List",
                "Score",
                "Item Status",
                "Approve Status",
                "ProductItemId",
                "Description",
                "Values",
                "Matched",
                "Detailed Description",
                "Data Source",
                "Source Id",
                "Status"
         };

        /// <summary>
        /// Returns the index of 'Item Category 1', or -1 if it is absent, as found before any move.
        /// If 'Detailed Description' also exists and is not directly before it, that name is moved
        /// in the list (not the table) to sit there.
        /// </summary>
        private static int ItemCatIdx(IList<string> columnNames)
        {

            int DescriptionIdx = columnNames.IndexOf("Detailed Description");
            int itemCategory1 = columnNames.IndexOf($"Item Category {1}");

            // this is a workaround for the Detailed Description column that should always go before the 1st Item Category
            if (DescriptionIdx >= 0 && itemCategory1 >= 0 && itemCategory1 != DescriptionIdx + 1)
            {
                columnNames.RemoveAt(DescriptionIdx);
                columnNames.Insert(columnNames.IndexOf($"Item Category {1}"), "Detailed Description");
            }

            return itemCategory1;
        }

        /// <summary>
        /// Returns the highest level N such that Item Category 2 through N all exist, 1 if only
        /// level 1 exists, or 0 without level 1; the scan stops at the first gap. Any level found
        /// out of place is moved in the list to follow level 1. For example, [Item Category 1, X,
        /// Item Category 2] becomes [Item Category 1, Item Category 2, X] and returns 2.
        /// </summary>
        private static int MaxItemCategoryLevel(int itemCatIdx, IList<string> columnNames)
        {
            if (itemCatIdx < 0)
                return 0;

            int last = 1;
            for (var idx = 2;
                columnNames.Contains($"Item Category {idx}");
                idx++)
            {
                last = idx;
                int index = columnNames.IndexOf($"Item Category {idx}");
                if (index != itemCatIdx + idx - 1)
                {
                    columnNames.RemoveAt(index);
                    itemCatIdx = columnNames.IndexOf($"Item Category {1}");
                    columnNames.Insert(itemCatIdx + idx - 1, $"Item Category {idx}");
                }
            }

            return last;
        }

        /// <summary>
        /// Returns a typed copy of the table. Each non-ignored string column whose non-null values
        /// all parse under the table locale becomes double, or decimal for 'Item Name'. All-null
        /// columns, and every string column of an empty table, qualify. Progress steps once per
        /// column, possibly from several PLINQ threads at once, and once per row.
        /// </summary>
        internal static DataTable ConvertColumnTypes(DataTable dt, Action makeProgressStep)
        {
            var currentFormatInfo = dt.Locale.NumberFormat;
            // Table culture with leading sign, decimal point and exponent accepted, matching the
            // conversion done when rows are imported.
            const NumberStyles numberStyles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                                              NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint |
                                              NumberStyles.AllowExponent;

            List<string> validColumns = dt.Columns
                .Cast<DataColumn>()
                .AsParallel()
                .Where(column =>
                {
                    makeProgressStep?.Invoke();

                    if (column.DataType != typeof(string))
                        return false;

                    if (sr_lstIgnoredColumns.Contains(column.ColumnName))
                        return false;

                    return !dt.Rows
                        .Cast<DataRow>()
                        .Any(row => !row.IsNull(column.ColumnName) &&
                                     !double.TryParse(row[column.ColumnName] as string, numberStyles,
                                         currentFormatInfo, out var _));
                })
                .Select(column => column.ColumnName)
                .ToList();

            // Clone copies the schema without rows, so column types can still be changed before
            // ImportRow stores each row into the retyped columns.
            DataTable cloneTable = dt.Clone();
            foreach (string colName in validColumns)
                cloneTable.Columns[colName].DataType = colName == "Item Name" ? typeof(decimal) : typeof(double);

            foreach (DataRow row in dt.Rows)
            {
                makeProgressStep?.Invoke();
                cloneTable.ImportRow(row);
            }

            return cloneTable;
        }
    }

    [EngineTaskDataAttribute("Reload table with standardization results")]
    public class ReloadStandardizationTableTaskData
    {
        public OutputTable StandardizationTable { get; }

        public Guid CurrentStandardId { get; }

        public ReloadStandardizationTableTaskData(Guid currentStandardId)
        {
            StandardizationTable = new OutputTable();
            CurrentStandardId = currentStandardId;
        }
    }

}

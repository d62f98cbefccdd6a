/*
 * Picks a master row for each group of matched result rows, then merges values from the other rows
 * of the group into it, using either a user-ordered list of field priorities or plain text length.
 * Refresh rebuilds the checked output fields of the master data source, sorted by
 * MergePriorityIndex, along with the subset flagged for merging; UseMergePriorities then switches
 * each later step between the priority path and the longest-text path. DetermineMasterRecords only
 * sets the marker in column 7 on one row per group. Merge finds that marker again through
 * ResultIndexer.GetGroupsMasterRow, fills blank cells, records source rows in ResultsChangeLog and
 * can write a comment listing alternate values. The same field priority list is also served to a
 * grid through GetData, SetData, RecordCount, ColumnCount and GetColumnName.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using cymetix.Data.MatchDefinition;
using cymetix.XtraGridHelper;
using cymetix.FuzzyDups;

namespace cymetix.Data.MatchDefinition
{
    /// <summary>
    /// State shared across calls lives here: the two sorted field lists, the cancel flag and the
    /// last ResultIndexer seen by the priority path.
    /// </summary>
    public class MasterRecordAssignment : IContainer2CoordsMapper
    {
        /// <summary>
        /// Supplies the project, the master data source and its output field list to Refresh and to
        /// the grid members.
        /// </summary>
        private readonly FormatOutputFieldsMapper formatOutputFieldsMapper;
        /// <summary>
        /// When true, the longest-text master choice and the priority path without overwrite rules
        /// only take rows whose column 2 equals MasterDataSourceName.
        /// </summary>
        bool restrictToMasterDataSource = true;
        /// <summary>
        /// Set by getAndMarkTheHighestPriorityValues just before it sorts, so
        /// compareDataRowsPriority can reach the project's ResultsOverwritter. While it is null,
        /// the comparer falls back to each field's Ascending4Merge flag.
        /// </summary>
        private ResultIndexer resultIndexer;
        /// <summary>
        /// Checked output fields in ascending MergePriorityIndex; grid row indexes and
        /// MoveUp/MoveDown indexes point into this list.
        /// </summary>
        private List<Field> sortedFieldsByPriority = new List<Field>();
        /// <summary>
        /// Same order as SortedFieldsByPriority, keeping only the fields with MergeUsingThisField
        /// set; it is rebuilt only by sort().
        /// </summary>
        private List<Field> sortedUsedFieldsByPriority = new List<Field>();
        /// <summary>
        /// Checked before each group in DetermineMasterRecords and reset to false at the start of
        /// that method.
        /// </summary>
        bool toCancel = false;
        private string masterDataSourceName;
        private int masterDataSourceId;
        /// <summary>
        /// Optional listener that receives the elapsed time and the percent of groups processed.
        /// </summary>
        public PercentChangedDelegate OnPercentChangedDelegate;

        public MasterRecordAssignment(FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            this.formatOutputFieldsMapper = formatOutputFieldsMapper;
            // Refresh runs at construction so the field lists are filled before the grid first
            // asks for RecordCount or GetData.
            Refresh();
        }

        /// <summary>
        /// Re-reads the checked fields and their priorities. If the project has no master data
        /// source, the cached name and id keep their previous values.
        /// </summary>
        public void Refresh()
        {
            DMDataSource masterDataSource = formatOutputFieldsMapper.Project.GetMasterDataSource();
            if (masterDataSource != null)
            {
                masterDataSourceName = masterDataSource.Name;
                masterDataSourceId = formatOutputFieldsMapper.Project.IndexOf(masterDataSource);
            }
            SortedFieldsByPriority.Clear();
            int masterDataSourceIndex = formatOutputFieldsMapper.Project.MasterDataSourceIndex;
                for (int i = 0; i < formatOutputFieldsMapper.ActualRecordCount; ++i)
                {
                    Field field = formatOutputFieldsMapper.MasterDataSource.DataFormatter.OutputFieldsList[i];
                    // A field still at -1 takes its list position as its default priority, so the
                    // field at position 3 gets 3; priorities already set are kept, which preserves
                    // the user's ordering.
                    if (field.MergePriorityIndex == -1)
                        field.MergePriorityIndex = i;
                    if (field.Checked)
                        SortedFieldsByPriority.Add(field);
                }
            // Sorting here also rebuilds the used-fields list, which decides UseMergePriorities.
            sort();
        }

        /// <summary>
        /// Orders fields by MergePriorityIndex alone, e.g. priorities 3 and 5 give -1. Equal
        /// priorities return 0, and List.Sort is not stable, so such fields may swap places.
        /// </summary>
        private static int priorityCompareFields(Field a, Field b)
        {
            int result = 0;
            if (a.MergePriorityIndex < b.MergePriorityIndex)
                result = -1;
            else if (a.MergePriorityIndex > b.MergePriorityIndex)
                result = 1;
            return result;
        }

        /// <summary>
        /// Any change to MergeUsingThisField or MergePriorityIndex only reaches
        /// SortedUsedFieldsByPriority after this runs.
        /// </summary>
        private void sort()
        {
            SortedFieldsByPriority.Sort(priorityCompareFields);
            SortedUsedFieldsByPriority.Clear();
            foreach (Field field in SortedFieldsByPriority)
                if (field.MergeUsingThisField)
                    SortedUsedFieldsByPriority.Add(field);
        }

        /// <summary>
        /// Swaps priorities with the previous entry. For example, with priorities 4 and 5 at
        /// indexes 1 and 2, MoveUp(2) gives the entry at index 1 the value 5 and the moved entry 4,
        /// and the re-sort swaps their places. A priority of 0 returns false with no change.
        /// </summary>
        public bool MoveUp(int index)
        {
            bool result = false;
            // An index outside the list, including index 0 when its priority is above 0 (which
            // reads index -1), throws inside the try; the empty catch turns that into a false
            // result.
            try
            {
                Field moveFrom = SortedFieldsByPriority[index];
                if (moveFrom.MergePriorityIndex > 0)
                {
                    SortedFieldsByPriority[index - 1].MergePriorityIndex = moveFrom.MergePriorityIndex;
                    --moveFrom.MergePriorityIndex;
                    sort();
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Mirror of MoveUp. With priorities 4 and 5 at indexes 1 and 2, MoveDown(1) makes them 5
        /// and 4, and the re-sort swaps them. The last entry returns false.
        /// </summary>
        public bool MoveDown(int index)
        {
            bool result = false;
            try
            {
                Field moveFrom = SortedFieldsByPriority[index];
                if (index < SortedFieldsByPriority.Count - 1)
                {
                    SortedFieldsByPriority[index + 1].MergePriorityIndex = moveFrom.MergePriorityIndex;
                    ++moveFrom.MergePriorityIndex;
                    sort();
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        public void DetermineMasterRecords(ResultIndexer indexer, bool useSameRulesAsOverwrite)
        {
            // The flag stays set for the whole pass and is cleared only after the loop, including
            // after a cancel.
            indexer.MergingInProgress = true;
            // Refresh first, so priority edits made since the last call decide which path each
            // group takes.
            Refresh();
            DateTime startTime = DateTime.Now;
            DateTime lastTime = DateTime.Now;
            double percent = 0;
            double lastPercent = 0;
            int i = 0;
            // Resetting here discards any cancel requested before this call; only a ToCancel set
            // during the loop stops it.
            toCancel = false;
            foreach (KeyValuePair<int, List<DataRow>> pair in indexer.ResultsByGroupList)
            {
                if (toCancel)
                    break;
                ++i;
                // With no fields marked for merging, each group falls back to the row holding the
                // most text.
                if (UseMergePriorities)
                    getAndMarkTheHighestPriorityValues(pair.Value, true, indexer, useSameRulesAsOverwrite);
                else
                    DetermineMasterRecordByMaxChars(indexer, pair.Value);
                if (OnPercentChangedDelegate != null)
                {
                    // For example, with 200 groups, after group 50 this gives 25.
                    percent = i * 100 / (float)indexer.ResultsByGroupList.Count;
                    // Reports are throttled: one is sent when more than 500 ms have passed or the
                    // percent has risen by at least one point since the last report.
                    if (DateTime.Now.Subtract(lastTime).TotalMilliseconds > 500 || percent - lastPercent >= 1)
                    {
                        lastTime = DateTime.Now;
                        lastPercent = percent;
                        OnPercentChangedDelegate(DateTime.Now.Subtract(startTime), percent);
                    }
                }
            }
            // The final 100 is sent even when the loop stopped on a cancel.
            if (OnPercentChangedDelegate != null)
                OnPercentChangedDelegate(DateTime.Now.Subtract(startTime), 100);
            indexer.MergingInProgress = false;
        }

        /// <summary>
        /// Static, so the restriction flag and the master name are read through
        /// indexer.MasterRecordAssignment rather than this instance.
        /// </summary>
        public static void DetermineMasterRecordByMaxChars(ResultIndexer indexer, List<DataRow> groupRows)
        {
            DataRow masterRow = null;
            // Because the running maximum starts at 0, a row with no non-blank text is never
            // chosen.
            int maxChars = 0;
            for (int i = 0; i < groupRows.Count; ++i)
            {
                DataRow row = groupRows[i];
                // Column 2 holds the row's data source name, compared against the master source's
                // name.
                if (indexer.MasterRecordAssignment.RestrictToMasterDataSource && (String)row[2] != indexer.MasterRecordAssignment.MasterDataSourceName)
                    continue;
                // Detached rows and rows with column 8 set are never candidates.
                if (row.RowState == DataRowState.Detached || (bool)row[8] == true)
                    continue;
                int curChars = 0;
                // Only the selected data fields that follow the reserved columns are counted,
                // using trimmed lengths; DBNull adds nothing.
                for (int j = indexer.ReservedColumnCount; j < indexer.ReservedColumnCount + indexer.IReader.Fields.SelectedFields.Count; ++j)
                {
                    object obj = row[j];
                    if (obj != System.DBNull.Value)
                        curChars  += obj.ToString().Trim().Length;
                }
                // The comparison is strict, so the earlier row wins a tie: rows with 12, 15 and 15
                // characters make the second row master.
                if (curChars > maxChars)
                {
                    maxChars = curChars;
                    masterRow = groupRows[i];
                }
            }

            // Marks are cleared only after the scan. If no row qualified, the group ends up with
            // no marked row.
            clearMasterRecordFromGroup(groupRows);

            if (masterRow != null)
                masterRow[7] = true;
        }

        /// <summary>
        /// For each group, copies one field's value from the first row with column 6 set into the
        /// row marked in column 7.
        /// </summary>
        public void OverwriteMasterFromFirstSelectedRow(Dictionary<int, List<DataRow>> resultsByGroupList, string fieldName)
        {
            Refresh();
            foreach (KeyValuePair<int, List<DataRow>> pair in resultsByGroupList)
                overwriteMasterFromFirstSelectedRowInOneGroup(pair.Value, fieldName);
        }

        private void overwriteMasterFromFirstSelectedRowInOneGroup(List<DataRow> groupRows, string fieldName)
        {
            object value = System.DBNull.Value;
            bool foundFirstChecked = false;
            for (int i = 0; i < groupRows.Count; ++i)
            {
                DataRow row = groupRows[i];
                // Takes the value from the first non-detached row with column 6 true; a DBNull
                // value found there is copied as is.
                if (row.RowState == DataRowState.Detached || (bool)row[6] != true)
                    continue;
                value = row[fieldName];
                foundFirstChecked = true;
                break;
            }
            // A group with no such row is left unchanged.
            if (!foundFirstChecked)
                return;
            // Only the first marked row receives the value.
            for (int i = 0; i < groupRows.Count; ++i)
            {
                DataRow row = groupRows[i];
                if (row.RowState == DataRowState.Detached || (bool)row[7] != true)
                    continue;
                row[fieldName] = value;
                break;
            }
        }

        public void Merge(Dictionary<int, List<DataRow>> resultsByGroupList, bool masterRecordOnly, ResultIndexer resultIndexer, bool addComments, bool addFieldNamesToComment, bool overwriteWithMasterValues, bool useSameRulesAsOverwrite)
        {
            Refresh();
            // The flag covers all groups and is cleared afterwards.
            resultIndexer.MergingInProgress = true;
            foreach (KeyValuePair<int, List<DataRow>> pair in resultsByGroupList)
                mergeGroup(pair.Value, masterRecordOnly, resultIndexer, addComments, addFieldNamesToComment, overwriteWithMasterValues, useSameRulesAsOverwrite);
            resultIndexer.MergingInProgress = false;
        }

        private void mergeGroup(List<DataRow> groupRows, bool masterRecordOnly, ResultIndexer resultIndexer, bool addComments, bool addFieldNamesToComment, bool overwriteWithMasterValues, bool useSameRulesAsOverwrite)
        {
            // Empty groups are skipped because the value pickers read groupRows[0].
            if (groupRows.Count == 0)
                return;

            object[] choosenValues;
            // In overwrite mode no values are picked, because writeChoosenValuesWhereNeeded
            // replaces them with the master row's ItemArray.
            if (overwriteWithMasterValues)
                choosenValues = null;
            else
                if (UseMergePriorities)
                    choosenValues = getAndMarkTheHighestPriorityValues(groupRows, false, resultIndexer, useSameRulesAsOverwrite);
                else
                    choosenValues = getTheLongestValues(groupRows, resultIndexer);
            writeChoosenValuesWhereNeeded(groupRows, choosenValues, resultIndexer, masterRecordOnly, addComments, addFieldNamesToComment, overwriteWithMasterValues);

            // After writing, the project's ResultsOverwritter is given the group to unmark
            // originals; this requires IReader to be a DataMatch.Project.
            DataMatch.Project project = resultIndexer.IReader as DataMatch.Project;
            project.ResultsOverwritter.UnmarkNotUsedOriginals(groupRows);
        }

        /// <summary>
        /// Returns one null slot per table column, where null means nothing chosen. Needs a
        /// non-empty group for the table.
        /// </summary>
        private static object[] getEmptyValues(List<DataRow> groupRows)
        {
            object[] result = new object[groupRows[0].Table.Columns.Count];
            for (int i = 0; i < result.Length; ++i)
                result[i] = null;
            return result;
        }

        /// <summary>
        /// Slot i of logRows is the source row for column i; null slots are skipped, so only
        /// columns that got a value are logged under the group id.
        /// </summary>
        private void logOriginalValues(int groupId, ResultIndexer resultIndexer, DataRow[] logRows)
        {
            for (int i = 0; i < logRows.Length; ++i)
            {
                DataRow row = logRows[i];
                if (row != null)
                    resultIndexer.ResultsChangeLog.Add(groupId, i, row);
            }
        }

        /// <summary>
        /// For each data or transfer column, picks the value with the longest trimmed text across
        /// non-detached rows. For example, "Bob" and "Robert" in one column give "Robert". The
        /// source row of each pick is logged.
        /// </summary>
        private object[] getTheLongestValues(List<DataRow> groupRows, ResultIndexer resultIndexer)
        {
            object[] choosenValues = getEmptyValues(groupRows);
            DataRow[] changeRows = new DataRow[choosenValues.Length];
            for (int i = 0; i < groupRows.Count; ++i)
            {
                DataRow row = groupRows[i];
                if (row.RowState == DataRowState.Detached)
                    continue;
                for (int j = 0; j < row.Table.Columns.Count; ++j)
                {
                    if (!resultIndexer.IsResultColDataOrTransfer(j))
                        continue;
                    if (row[j] == System.DBNull.Value)
                        continue;
                    String sData = row[j].ToString().Trim();
                    if (resultIndexer.IsResultColDataOrTransfer(j))
                    {
                        // Only a strictly longer value replaces the current pick, so on a tie the
                        // earlier row in the group keeps it.
                        if (choosenValues[j] == null || choosenValues[j].ToString().Length < sData.Length)
                        {
                            choosenValues[j] = row[j];
                            changeRows[j] = row;
                        }
                    }
                }
            }
            if (groupRows.Count > 0)
            {
                // The group id is read from the Group reserved column of the first row.
                int groupId = (int)groupRows[0][(int)ReservedColumns.Group];
                logOriginalValues(groupId, resultIndexer, changeRows);
            }
            return choosenValues;
        }

        /// <summary>
        /// Works in two modes. With toMark true it only moves the column 7 mark to the chosen row
        /// and returns all-null values. With toMark false it returns the chosen row's data and
        /// transfer values as strings and logs that row as their source.
        /// </summary>
        private object[] getAndMarkTheHighestPriorityValues(List<DataRow> groupRows, bool toMark, ResultIndexer resultIndexer, bool useSameRulesAsOverwrite)
        {
            object[] choosenValues = getEmptyValues(groupRows);
            // Must be set before the Sort below, because compareDataRowsPriority reads
            // resultsOverwritter through this field.
            this.resultIndexer = resultIndexer;

            DataRow[] changeRows = new DataRow[choosenValues.Length];
            // Sorts the caller's list in place, so the best-ranked row comes first and the group
            // keeps that order afterwards.
            groupRows.Sort(compareDataRowsPriority);
            if (toMark)
                clearMasterRecordFromGroup(groupRows);

            // The default master is the top-ranked row. It needs at least one row.
            DataRow masterRow = groupRows[0];
            // Under the overwrite rules, the master becomes the first ranked row without column 8
            // set whose data source index in column 1 is enabled in the top-most master field's
            // DatasetsToUse. If no row matches, there is no master.
            if (useSameRulesAsOverwrite)
            {
                masterRow = null;
                OverwriteFieldRules overwriteFieldRules = resultsOverwritter.GetTheTopMostMasterField();
                for (int i = 0; i < groupRows.Count; ++i)
                {
                    DataRow row = groupRows[i];
                    if ((bool)row[8] == true)
                        continue;
                    int dataSourceIndex = (Int32)row[1];
                    if (overwriteFieldRules.DatasetsToUse[dataSourceIndex])
                    {
                        masterRow = row;
                        break;
                    }
                }
            }
            else
                if (RestrictToMasterDataSource)
                    for (int i = 0; i < groupRows.Count; ++i)
                    {
                        // Under RestrictToMasterDataSource, the first ranked row from the master
                        // source without column 8 set is taken. If none exists, the top-ranked row
                        // stays master.
                        DataRow row = groupRows[i];
                        if ((bool)row[8] == true)
                            continue;
                        if ((string)row[2] == MasterDataSourceName)
                        {
                            masterRow = row;
                            break;
                        }
                    }

            // In marking mode changeRows stays empty, so nothing is logged below.
            if (toMark)
            {
                if (masterRow != null && (bool)masterRow[7] == false)
                    masterRow[7] = true;
            }
            else if (masterRow != null)
                for (int j = 0; j < masterRow.Table.Columns.Count; ++j)
                {
                    // Only non-null data and transfer cells of the master are offered, as strings;
                    // other slots stay null and are not written later.
                    if (!resultIndexer.IsResultColDataOrTransfer(j))
                        continue;
                    if (masterRow[j] == System.DBNull.Value)
                        continue;
                    int dataSourceIndex = (Int32) masterRow[3];
                    changeRows[j] = masterRow;
                    choosenValues[j] = masterRow[j].ToString();
                }
            if (groupRows.Count > 0)
            {
                int groupId = (int)groupRows[0][(int)ReservedColumns.Group];
                logOriginalValues(groupId, resultIndexer, changeRows);
            }
            return choosenValues;
        }

        /// <summary>
        /// Removes the column 7 mark from every row so a group can hold only the newly chosen
        /// master.
        /// </summary>
        private static void clearMasterRecordFromGroup(List<DataRow> groupRows)
        {
            for (int i = 0; i < groupRows.Count; ++i)
            {
                DataRow row = groupRows[i];
                if ((bool)row[7] == true)
                    row[7] = false;
            }
        }

        /// <summary>
        /// Writes the picked values into rows and, when asked, collects each column's distinct
        /// alternate values for the master's comment. If no row in the group is marked master,
        /// nothing is written and no comment is made.
        /// </summary>
        private static void writeChoosenValuesWhereNeeded(List<DataRow> groupRows, object[] choosenValues, ResultIndexer resultIndexer, bool masterRecordOnly, bool addComments, bool addFieldNamesToComment, bool overwriteWithMasterValues)
        {
            Dictionary<string, Dictionary<string,bool>> oldValuesDict = new Dictionary<string, Dictionary<string, bool>>();
            DataRow masterRow = ResultIndexer.GetGroupsMasterRow(groupRows);
            if (masterRow == null)
                return;
            if (overwriteWithMasterValues)
            {
                // Overwrite mode takes every value from the master row and logs the master as the
                // source of each data and transfer column, with the group id read from column 0.
                choosenValues = masterRow.ItemArray;

                for (int i = 0; i < masterRow.Table.Columns.Count; i++)
                    if (resultIndexer.IsResultColDataOrTransfer(i))
                    {
                        int groupId = (int)masterRow[0];
                        resultIndexer.ResultsChangeLog.Add(groupId, i, masterRow);
                    }
            }

            for (int r = 0; r < groupRows.Count; ++r)
            {
                DataRow row = groupRows[r];
                // The comment keys are built on the first row before the detached check, so every
                // column from FirstDataFieldIndex has an entry even if that row is skipped.
                if (r == 0)
                    for (int c = resultIndexer.FirstDataFieldIndex; c < row.Table.Columns.Count; ++c)
                        oldValuesDict.Add(row.Table.Columns[c].ColumnName, new Dictionary<string, bool>());
                if (row.RowState == DataRowState.Detached)
                    continue;
                // With masterRecordOnly, only the marked master row is written and scanned for
                // comments.
                if (((bool)row[7] == false) && masterRecordOnly)
                    continue;
                for (int c = resultIndexer.FirstDataFieldIndex; c < row.Table.Columns.Count; ++c)
                {
                    if (row.Table.Columns[c].ColumnName == " Comment ")
                        continue;
                    String oldValue = (row[c] != System.DBNull.Value ? row[c].ToString().Trim() : "");
                    object val = row[c];
                    // A cell needs a value when it is DBNull, null or an empty string; outside
                    // overwrite mode a whitespace-only cell counts too.
                    bool needsChoosenData = (val == System.DBNull.Value || val == null);
                    if (val is string)
                    {
                        needsChoosenData = String.IsNullOrEmpty(val as string);
                    }
                    if (!overwriteWithMasterValues)
                        if (!needsChoosenData)
                            needsChoosenData = (row[c].ToString().Trim() == "");
                    // Outside overwrite mode only blank cells are filled. A blank cell with the
                    // pick "Smith" becomes "Smith", while a cell holding "Smyth" keeps it.
                    if (overwriteWithMasterValues || (needsChoosenData && choosenValues[c] != null && choosenValues[c].ToString().Length > 0))
                    {
                        string choosenString = (choosenValues[c] != System.DBNull.Value ? choosenValues[c].ToString().Trim() : "");
                        if (oldValue != choosenString)
                        {
                            if (overwriteWithMasterValues || oldValue == "")
                                row[c] = choosenValues[c];
                        }
                    }
                    if (addComments)
                    {
                        // Columns from FirstScoreFieldIndex up to FirstTransferFieldIndex are left
                        // out of the comment.
                        if (c < resultIndexer.FirstScoreFieldIndex || ((c >= resultIndexer.FirstTransferFieldIndex)))
                        {
                            string masterValue = (masterRow[c] != System.DBNull.Value ? masterRow[c].ToString().Trim() : "");
                            // For example, with a master value of "Smith" and two rows holding
                            // "Smyth", "Smyth" is recorded once; blank values and values equal to
                            // the master's are not recorded.
                            if (oldValue != "" && masterValue != "" && masterValue != oldValue)
                            {
                                Dictionary<string, bool> valDict = oldValuesDict[row.Table.Columns[c].ColumnName];
                                if (!valDict.ContainsKey(oldValue))
                                    valDict.Add(oldValue, true);
                            }
                        }
                    }
                }
            }
            if (addComments)
                MasterRecordAssignment.WriteComment(masterRow, oldValuesDict, addFieldNamesToComment);
        }

        /// <summary>
        /// Writes nothing unless the table has a " Comment " column and at least one field
        /// collected a value. Two fields, City {Paris} and Zip {75001, 75002}, give "Alternate
        /// Information:  (City): Paris (Zip): 75001, 75002" with field names, or "Alternate
        /// Information: Paris, 75001, 75002" without.
        /// </summary>
        public static void WriteComment(DataRow dataRow, Dictionary<string, Dictionary<string, bool>> oldValuesDict, bool addFieldNamesToComment)
        {
            if (dataRow.Table.Columns.Contains(" Comment "))
            {
                StringBuilder value = new StringBuilder();
                value.Append("Alternate Information: ");
                bool somethingWasDone = false;
                foreach (KeyValuePair<string, Dictionary<string, bool>> pair in oldValuesDict)
                {
                    string fieldName = pair.Key;
                    Dictionary<string, bool> values = pair.Value;
                    if (values.Count > 0)
                    {
                        somethingWasDone = true;
                        if (addFieldNamesToComment)
                        {
                            value.Append(" (");
                            value.Append(fieldName);
                            value.Append("): ");
                        }
                        foreach (KeyValuePair<string, bool> val in values)
                        {
                            value.Append(val.Key);
                            value.Append(", ");
                        }
                        // With field names, each field's trailing ", " is removed right away so
                        // the next " (" follows cleanly.
                        if (addFieldNamesToComment)
                            value.Remove(value.Length - 2, 2);
                    }
                }
                if (somethingWasDone)
                {
                    // Without field names, the values run together, so only the final trailing ",
                    // " is removed.
                    if (!addFieldNamesToComment)
                        value.Remove(value.Length - 2, 2);

                    dataRow[" Comment "] = value.ToString();
                }
            }
        }

        /// <summary>
        /// Ranks two rows by the merge fields in priority order; the first field that compares
        /// non-zero decides, and a result below zero puts rowA first.
        /// </summary>
        private int compareDataRowsPriority(DataRow rowA, DataRow rowB)
        {
            int result = 0;
            for (int i = 0; i < SortedUsedFieldsByPriority.Count; ++i)
            {
                Field field = SortedUsedFieldsByPriority[i];
                object a = rowA[field.Name];
                object b = rowB[field.Name];
                // With no ResultsOverwritter, the fields' CompareObjects result is used, negated
                // when Ascending4Merge is set.
                if (resultsOverwritter == null)
                {
                    result = Comparison.CompareObjects(a, b);
                    if (result == 0)
                        continue;
                    if (!field.Ascending4Merge)
                    {
                        break;
                    }
                    else
                        result *= -1;
                    break;
                }
                else
                {
                    // With a ResultsOverwritter, each field follows its overwrite rule; a field
                    // with no rule or another rule leaves result unchanged.
                    OverwriteFieldRules overwriteFieldRules = resultsOverwritter.GetOverwriteFieldRulesByName(field.Name);
                    if (overwriteFieldRules != null)
                        switch (overwriteFieldRules.RuleToApply)
                        {
                            case OverwriteFieldRules.Rules.Shortest:
                            case OverwriteFieldRules.Rules.Longest:
                                {
                                    // Longest puts the row with more trimmed characters first:
                                    // lengths 5 and 3 give -1. Shortest negates this, so 5 and 3
                                    // give 1.
                                    string left = (a == null ? "" : a.ToString().Trim());
                                    string right = (b == null ? "" : b.ToString().Trim());
                                    int la = left.Length;
                                    int lb = right.Length;
                                    if (la == lb)
                                        result = 0;
                                    else if (la > lb)
                                        result = -1;
                                    else
                                        result = 1;
                                    if (overwriteFieldRules.RuleToApply == OverwriteFieldRules.Rules.Shortest)
                                        result *= -1;
                                    break;
                                }
                            case OverwriteFieldRules.Rules.Ascending:
                                result = Comparison.CompareObjects(a, b);
                                break;
                            case OverwriteFieldRules.Rules.Descending:
                                result = Comparison.CompareObjects(b, a);
                                break;
                            default:
                                break;
                        }
                    if (result != 0)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// True once at least one checked field is marked for merging; this selects the priority
        /// path in DetermineMasterRecords and mergeGroup.
        /// </summary>
        public bool UseMergePriorities 
        {
            get { return SortedUsedFieldsByPriority.Count > 0; }
        }

        public bool RestrictToMasterDataSource 
        {
            get { return restrictToMasterDataSource; }
            set { restrictToMasterDataSource = value; }
        }

        /// <summary>
        /// The number of MergeStaticFields values, which is also the grid's column count.
        /// </summary>
        public static int StaticFieldsCount
        {
            get { return Enum.GetValues(typeof(MergeStaticFields)).Length; }
        }

        public List<Field> SortedFieldsByPriority
        {
            get { return sortedFieldsByPriority; }
            set { sortedFieldsByPriority = value; }
        }

        public List<Field> SortedUsedFieldsByPriority
        {
            get { return sortedUsedFieldsByPriority; }
            set { sortedUsedFieldsByPriority = value; }
        }

        public Field this[int index]
        {
            get
            {
                return SortedFieldsByPriority[index];
            }
        }

        /// <summary>
        /// Setting this true stops DetermineMasterRecords before its next group.
        /// </summary>
        public bool ToCancel 
        {
            get { return toCancel; }
            set { toCancel = value; }
        }

        public string MasterDataSourceName
        {
            get { return masterDataSourceName; }
        }

        public int MasterDataSourceId
        {
            get { return masterDataSourceId; }
        }

        /// <summary>
        /// Null until a priority pass has stored a ResultIndexer; it is reached through the project
        /// that the indexer reads from.
        /// </summary>
        private ResultsOverwritter resultsOverwritter
        {
            get
            {
                if (resultIndexer != null)
                    return (resultIndexer.IReader as DataMatch.Project).ResultsOverwritter;
                else
                    return null;
            }
        }

        public delegate void PercentChangedDelegate(TimeSpan elapsed, double percent);

        #region IContainer2CoordsMapper Members

        /// <summary>
        /// Grid cell read: the row is a field in priority order and the column is a
        /// MergeStaticFields value. Returns null when there is no master data source.
        /// </summary>
        public object GetData(int rowIndex, int colIndex)
        {
            object result = null;
            if (formatOutputFieldsMapper.MasterDataSource == null)
                return result;
            if (colIndex < StaticFieldsCount)
            {
                switch ((MergeStaticFields)colIndex)
                {
                    case MergeStaticFields.Name:
                        result = SortedFieldsByPriority[rowIndex].Name;
                        break;
                    case MergeStaticFields.MergeUsingThisField:
                        result = SortedFieldsByPriority[rowIndex].MergeUsingThisField;
                        break;
                    case MergeStaticFields.Ascending:
                        result = SortedFieldsByPriority[rowIndex].Ascending4Merge;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Only MergeUsingThisField and Ascending are writable; obj must be a bool.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            if (formatOutputFieldsMapper.MasterDataSource == null)
                return;
            Field field = SortedFieldsByPriority[rowIndex];
            // sort() is not called here, so a changed MergeUsingThisField only reaches
            // SortedUsedFieldsByPriority on the next Refresh or move.
            if (colIndex < StaticFieldsCount)
            {
                MergeStaticFields mergeStaticFields = (MergeStaticFields)colIndex;
                switch (mergeStaticFields)
                {
                    case MergeStaticFields.MergeUsingThisField:
                        SortedFieldsByPriority[rowIndex].MergeUsingThisField = (bool)obj;
                        break;
                    case MergeStaticFields.Ascending:
                        SortedFieldsByPriority[rowIndex].Ascending4Merge = (bool)obj;
                        break;
                }
            }
        }

        #endregion

        #region IContainer2Coords members

        /// <summary>
        /// Zero rows when no master data source is set, matching GetData and SetData, which ignore
        /// that case.
        /// </summary>
        public int RecordCount
        {
            get
            {
                int result = 0;
                if (formatOutputFieldsMapper.MasterDataSource != null)
                    result = SortedFieldsByPriority.Count;
                return result;
            }
        }

        public int ColumnCount
        {
            get { return StaticFieldsCount; }
        }

        /// <summary>
        /// Header text for each static column; an index outside the enum gives an empty string.
        /// </summary>
        public string GetColumnName(int colIndex)
        {
            string result = "";
            if (colIndex < StaticFieldsCount)
            {
                switch ((MergeStaticFields)colIndex)
                {
                    case MergeStaticFields.Name:
                        result = "Field name";
                        break;
                    case MergeStaticFields.MergeUsingThisField:
                        result = "Merge on this column";
                        break;
                    case MergeStaticFields.Ascending:
                        result = "Ascending";
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        #endregion
    }
    
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using cymetix.Data.MatchDefinition;
using DevExpress.XtraEditors;
using cymetix.XtraGridHelper;

namespace cymetix.FuzzyDups
{
    /// <summary>
    /// This class is responsible for overwriting the Result Table
    /// </summary>
    public class ResultsOverwritter : IContainer2CoordsMapper
    {
        /// <summary>
        /// A public constant to show the ColumnType Field Name
        /// </summary>
        public const string FieldNameItself = "Name";		
        
        /// <summary>
        /// A public constant to mean the Column that is
        /// the link to another or same field rule 		
        /// </summary>
        public const string LinkToFieldFieldName = "Inherit the Rule";
		
        /// <summary>
        /// A public constant to mean the field rule
        /// </summary>
        public const string OperationFieldName = "Operation";
		
        /// <summary>
        /// A public constant to mean the column if the rule is activated
        /// </summary>
        public const string ActivatedFieldName = "Activated";
		
        /// <summary>
        /// A public constant to mean the column that specifies which field is the match master
        /// </summary>
        public const string MasterRecordAssignmentFieldName = "Master Record Assignment";
		
        /// <summary>
        /// A public constant to mean to overwrite only if the master field is empty
        /// </summary>
        public const string OverwriteOnlyEmptyValues = "Overwrite Only Empty Values";
		
        /// <summary>
        /// List of rules grid rows
        /// </summary>		
        public OverwriteFieldRules this[int index] { get { return overwriteFieldRulesList[index]; } }
        
        /// <summary>
        /// List of rules grid rows
        /// </summary>
        internal List<OverwriteFieldRules> overwriteFieldRulesList = new List<OverwriteFieldRules>();
		
        /// <summary>
        /// Public readonly data member that represents the ResultIndexer
        /// </summary>
        public readonly ResultIndexer ResultIndexer;

        private bool toCancel;

        /// <summary>
        /// A Constructure for ResultOverwritter.
        /// </summary>
        /// <param name="resultIndexer">The object that is responsible
        /// for indexing the result</param>
        public ResultsOverwritter(ResultIndexer resultIndexer)
        {
            // Must be assigned before the loop: the project accessor used for DataSourceCount
            // reads ResultIndexer.IReader.
            ResultIndexer = resultIndexer;
            // only consider the data columns;
            for (int colIndex = 0; colIndex < ResultIndexer.ResultTable.Columns.Count; colIndex++)
            {
                // One rule per data or transfer column, in result table column order. Other
                // columns get no rule, so rule indexes are not result table column indexes.
                if (ResultIndexer.IsResultColDataOrTransfer(colIndex))
                {

                    OverwriteFieldRules overwriteFieldRules = new OverwriteFieldRules(ResultIndexer.ResultTable.Columns[colIndex].ColumnName, project.DataSourceCount);
                    overwriteFieldRulesList.Add(overwriteFieldRules);
                }
            }
        }

        /// <summary>
        /// A private accessor for the project
        /// </summary>
        private DataMatch.Project project { get { return ResultIndexer.IReader as DataMatch.Project; } }

        /// <summary>
        /// A property to indicate whether at least one field rule is activated
        /// </summary>
        public bool Activated
        {
            get
            {
                // True as soon as any single rule is activated; false when there are no rules.
                bool result = false;
                for (int j = 0; j < overwriteFieldRulesList.Count; j++)
                {
                    if (overwriteFieldRulesList[j].Activated)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// A property to indicate whether to cancel the background thread
        /// </summary>
        public bool ToCancel
        {
            get { return toCancel; }
            set { toCancel = value; }
        }

        /// <summary>
        /// A private accessor to MasterRecordAssignment
        /// </summary>
        private MasterRecordAssignment masterRecordAssignment { get { return ResultIndexer.MasterRecordAssignment; } }

        /// <summary>
        /// An enumeration to distinguish the various columns
        /// </summary>
        public enum ColumnTypes
        {
            Name,
            Dataset,
            RuleToApply,
            LinkToField,
            Activated,
            MasterRecordAssignment,
            OverwriteOnlyEmptyValues
        }

        /// <summary>
        /// A helper method to map the colIndex into 
        /// a column type and in conjunction with the datasetColIndex
        /// this helper method maps the column type into 
        /// a specific column
        /// </summary>
        /// <param name="colIndex">the actual column index</param>
        /// <param name="datasetColIndex">The dataset column index
        /// Use only if the column type return is ColumnTYpes.Dataset</param>
        /// <returns>The column type</returns>
        public ColumnTypes GetColumType(int colIndex, out int datasetColIndex)
        {
            // Grid column layout, with N = project.DataSourceCount: 0 is Name, 1..N are datasets,
            // then RuleToApply, LinkToField, Activated, OverwriteOnlyEmptyValues and
            // MasterRecordAssignment. With N = 2: 0 name, 1 and 2 datasets, 3 rule, 4 link, 5
            // activated, 6 overwrite-only-empty, 7 master. This order differs from the enum order,
            // and ColumnCount (N + 6) must match it.
            datasetColIndex = -1;
            ColumnTypes columnTypes;
            if (colIndex == 0) {
                columnTypes = ColumnTypes.Name;
            }
            else {
                colIndex--;
                if (colIndex < project.DataSourceCount) {
                    columnTypes = ColumnTypes.Dataset;
                    // datasetColIndex is zero-based over the data sources; for every other column
                    // type it stays -1.
                    datasetColIndex = colIndex;
                }
                else {
                    colIndex -= project.DataSourceCount;
                    if (colIndex == 0) {
                        columnTypes = ColumnTypes.RuleToApply;
                    }
                    else
                        if (colIndex == 1) {
                        columnTypes = ColumnTypes.LinkToField;
                    }
                    else
                        if (colIndex == 2) {
                        columnTypes = ColumnTypes.Activated;
                    }
                    else if (colIndex == 3)
                    {
                        columnTypes = ColumnTypes.OverwriteOnlyEmptyValues;
                    }
					else
					{
						// Every index past the overwrite-only-empty column maps here.
						columnTypes = ColumnTypes.MasterRecordAssignment;
					}
                }
            }
            return columnTypes;
        }

        /// <summary>
        /// A helper method to retrieve a column index given a column type
        /// </summary>
        /// <param name="columnType">The column type to find</param>
        /// <param name="datasetColIndex">the dataset column index.
        /// This input is used only if the input columnType is ColumnTypes.Dataset
        /// </param>
        /// <returns>The actual column index</returns>
        public int GetColumnIndex(ColumnTypes columnType, int datasetColIndex)
        {
            // Linear scan over the grid columns. Returns -1 when the type is not found, or for
            // Dataset when that dataset index is not found. datasetColIndex is ignored for the
            // other types.
            int index = -1;
            bool found = false;
            for (int colIndex = 0; colIndex < ColumnCount; colIndex++)
            {
                int datasetColumnIndex;
                if (GetColumType(colIndex, out datasetColumnIndex) == columnType)
                {
                    if (columnType == ColumnTypes.Dataset)
                    {
                        if (datasetColIndex == datasetColumnIndex)
                        {
                            found = true;
                        }
                    }
                    else
                    {
                        found = true;
                    }
                    if (found)
                    {
                        index = colIndex;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// A method to link two fields
        /// </summary>
        /// <param name="overwriteFieldRules">The source overwriteFieldRules 
        /// which is supppose to pick the operation defined in the
        /// overwriteFieldRules object that has its fielname 
        /// equal to the equals the input parameter linkedFieldName</param>
        /// <param name="linkedFieldName">A potential OverwriteFieldRules
        /// to use its field name for link </param>
        /// <returns>true if both fields can be linked
        /// false if linking is not possible</returns>
        public bool LinkTwoFields(OverwriteFieldRules overwriteFieldRules, string linkedFieldName)
        {
            // Linking a field to itself clears its link. Linking to a field that already
            // references this one through its links is refused, which keeps the chain free of
            // cycles, and the old link stays. A name that matches no rule also returns false and
            // changes nothing.
            bool result = false;
            if (linkedFieldName == overwriteFieldRules.FieldName)
            {
                overwriteFieldRules.OverwriteRulesFromAnotherField = null;
                result = true;
            }
            else
            {
                for (int i = 0; i < overwriteFieldRulesList.Count; i++)
                {
                    OverwriteFieldRules curFieldRules = overwriteFieldRulesList[i];
                    if (curFieldRules.FieldName == linkedFieldName)
                    {
                        if (curFieldRules.IsAlreadyReferencedInLinks(overwriteFieldRules.FieldName))
                        {
                            break;
                        }
                        else
                        {
                            overwriteFieldRules.OverwriteRulesFromAnotherField = curFieldRules;
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        public delegate void PercentChangedDelegate(TimeSpan elapsed, double percent);
        public PercentChangedDelegate OnPercentChangedDelegate;

        /// <summary>
        /// A method to overwrite the data rules
        /// </summary>
        public void OverwriteData()
        {
            // MergingInProgress stays set for the whole pass, comment writing included.
            ResultIndexer.MergingInProgress = true;

            // Runs before any group is overwritten, so the state of the comment column is settled
            // for the whole pass.
            ResultIndexer.AddOrRemoveCommentsFromResultTable(project.AddCommentsWhenMerge);

            DateTime before = DateTime.Now;
            DateTime percentCalled = DateTime.Now;
            double newPercent = 0, oldPercent = 0;
            int percentStep = 1; // percent complete step for background scoring
            int groupIndex = 0;
            ToCancel = false;
            foreach (KeyValuePair<int, List<DataRow>> kvp in ResultIndexer.ResultsByGroupList)
            {
                overwriteGroup(kvp.Value);
                groupIndex++;
                if (OnPercentChangedDelegate != null)
                {
                    // Progress is the share of groups done. Reports are throttled to one per 500
                    // ms or one per percentStep points. With 400 groups each group adds 0.25 %, so
                    // without the time limit a report goes out every 4 groups.
                    newPercent = (double)(groupIndex * 100) / (double)(ResultIndexer.ResultsByGroupList.Count);
                    if ((DateTime.Now.Subtract(percentCalled).TotalMilliseconds > 500) || (newPercent - oldPercent >= percentStep))
                    {
                        percentCalled = DateTime.Now;
                        oldPercent = newPercent;
                        OnPercentChangedDelegate(DateTime.Now.Subtract(before), newPercent);
                    }
                }
            }

            if (OnPercentChangedDelegate != null)
            {
                // The final 100 % is always sent, even when the last throttled report was skipped.
                OnPercentChangedDelegate(DateTime.Now.Subtract(before), 100.0);
            }
            // Comments are written only after every group is done. They compare each cell with its
            // DataRowVersion.Original value, so they must see all the changes of the pass.
            if (project.AddCommentsWhenMerge)
            {
                addComments(project.AddFieldNamesToCommentWhenMerge);
            }

            ResultIndexer.MergingInProgress = false;
        }

        /// <summary>
        /// Builds "Alternate Information: " followed by the original value of each changed data or
        /// transfer column, with NULL for empty values. Example without field names: "Alternate
        /// Information: Boston, NULL". A row with no change keeps its comment. The column name
        /// includes its surrounding spaces and must match exactly.
        /// </summary>
        private void writeSingleComment(DataRow dataRow, bool addFieldNamesToComment)
        {
            if (dataRow.Table.Columns.Contains(" Comment "))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Alternate Information: ");
                bool atLeastOneChanged = false;

                for (int i = 0; i < dataRow.Table.Columns.Count; i++)
                {
                    if (ResultIndexer.IsResultColDataOrTransfer(i))
                    {
                        string columnName = dataRow.Table.Columns[i].ColumnName;
                        // ADO.NET has no Original version for a newly added row, and reading it
                        // throws.
                        object originalValue = dataRow[i, DataRowVersion.Original];
                        if (Comparison.CompareObjects(dataRow[i], originalValue) != 0)
                        {
                            atLeastOneChanged = true;
                            if (addFieldNamesToComment)
                            {
                                sb.Append(" (");
                                sb.Append(columnName);
                                sb.Append("): ");
                            }
                            if (!Comparison.IsValueEmpty(originalValue))
                            {
                                sb.Append(originalValue.ToString());
                            }
                            else
                            {
                                sb.Append("NULL");
                            }
                            sb.Append(", ");
                        }
                    }
                }

                // Both branches strip the trailing ", ". With field names the strip also runs when
                // nothing changed, but the text is then not written.
                if (addFieldNamesToComment)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
                if (atLeastOneChanged)
                {
                    if (!addFieldNamesToComment)
                    {
                        sb.Remove(sb.Length - 2, 2);
                    }
                    dataRow[" Comment "] = sb.ToString();
                }
            }
            
        }

        private void addComments(bool addFieldNamesToComment)
        {
            for (int rowIndex = 0; rowIndex < ResultIndexer.ResultTable.Rows.Count; rowIndex++)
            {
                DataRow dataRow = ResultIndexer.ResultTable.Rows[rowIndex];
                writeSingleComment(dataRow, addFieldNamesToComment);
            }
        }

        /// <summary>
        /// A method to overwrite the members of a group
        /// </summary>
        /// <param name="groupRows">The group rows to consider</param>
        private void overwriteGroup(List<DataRow> groupRows)
        {
            // Every rule picks its source row before any rule writes. That way each choice sees
            // the group's values as they were before this group was overwritten. Merging the two
            // loops would let later rules choose from values written by earlier ones.
            DataRow groupsMasterRow = cymetix.FuzzyDups.ResultIndexer.GetGroupsMasterRow(groupRows);						
            for (int i = 0; i < overwriteFieldRulesList.Count; i++)
            {
                overwriteFieldRulesList[i].DetermineSourceRow(groupRows, groupsMasterRow);
            }
            for (int i = 0; i < overwriteFieldRulesList.Count; i++)
            {
                overwriteFieldRulesList[i].OverwriteData(groupRows, ResultIndexer.ResultTable, ResultIndexer.ResultsChangeLog);
            }
        }

        /// <summary>
        /// An unmark receipt ID method that search for fields that should note have the
        /// receipt ID in the original key
        /// </summary>
        /// <param name="groupRows">The group rows to identify the marked receipt IDs</param>
        public void UnmarkNotUsedOriginals(List<DataRow> groupRows)
        {
            // A column keeps its change-log entry only if at least one row of the group differs
            // from its Original value there. Nothing happens for an empty list.
            if (groupRows.Count > 0)
            {
                int columnCount = groupRows[0].Table.Columns.Count;
                bool[] usedByAtLeastOneColumn = new bool[columnCount];
                // this routine is based on the idea that the receipt ID was 
                // marked based on a row difference. Hence, the reason why 
                // if two fields are different, the receipt ID is still part
                // of the key. If all fields are not different, this means 
                // that no cell was different and hence, the receipt ID can 
                // simply be removed from the key.

                // first find all columns  that may have caused receipt ID
                // key to be generated
                for (int i = 0; i < groupRows.Count; i++)
                {
                    DataRow dataRow = groupRows[i];
                    for (int col = 0; col < columnCount; col++)
                    {
                        // just consider the result columns that are not called Receipt_ID and not called *_Score
                        if (ResultIndexer.IsResultColDataOrTransfer(col))
                        {
                            if (Comparison.CompareObjects(dataRow[col], 
                                        dataRow[col, DataRowVersion.Original]) != 0)
                            {
                                usedByAtLeastOneColumn[col] = true;
                            }
                        }
                    }
                }
                // next find all columns are are not in the array usedByAtLeastOneColumn
                // and remove the associated receipt ID key from the database

                for (int col = 0; col < columnCount; col++)
                {
                    if (ResultIndexer.IsResultColDataOrTransfer(col))
                    {
                        if (usedByAtLeastOneColumn[col] == false)
                        {
                            // The receipt comes from column 0 of the first row only. It must be a
                            // boxed int, or the cast throws.
                            int receipt = (int)groupRows[0][0]; // 0th column is the receipt column
                            ResultIndexer.ResultsChangeLog.Remove(receipt, col);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Since the master record field assignment is moved to the top,
        /// we need to remap the indicies so that a master assignment for 
        /// the field O_Address will correspond to 
        /// overwriteFieldRulesList[i] where i will whatever the index is from
        /// overwriteFieldRulesList that has fieldname as O_Address
        /// </summary>
        /// <param name="rowIndex">The index to remap</param>
        /// <returns>The mapped index</returns>
        public int GetRemappedIndex(int rowIndex)
        {
            // The master assignment grid lists fields in its own order, so its row index is
            // translated by name into an index of the rules list. A name without a match is
            // retried with "_" appended, so "O_Address" can match a rule named "O_Address_".
            // Returns -1 when neither name is found.
            int result = -1;
            string fieldName = masterRecordAssignment[rowIndex].Name;
            result = findName(result, fieldName);
            if (result == -1)
            {
                result = findName(result, fieldName + "_");
            }

            return result;
        }

        private int findName(int result, string fieldName)
        {
            // Returns the first matching index, or the incoming result when nothing matches.
            for (int i = 0; i < overwriteFieldRulesList.Count; i++)
            {
                if (overwriteFieldRulesList[i].FieldName == fieldName)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        public OverwriteFieldRules GetOverwriteFieldRulesByName(string fieldName)
        {
            // Returns the first rule with that field name, or null.
            OverwriteFieldRules result = null;
            for (int i = 0; i < overwriteFieldRulesList.Count; i++)
            {
                if (overwriteFieldRulesList[i].FieldName == fieldName)
                {
                    result = overwriteFieldRulesList[i];
                    break;
                }
            }
            return result;
        }

        public bool IsTopFieldCheckedForMasterDetermination(out string message)
        {
            // Passes only when some field is marked for master record assignment and the first
            // such field has at least one dataset checked. Otherwise message says which of the two
            // failed; on success it is empty.
            bool result = false;
            message = "";
            OverwriteFieldRules overwriteFieldRules = GetTheTopMostMasterField();
            if (overwriteFieldRules != null)
            {
                for (int i = 0; i < overwriteFieldRules.DatasetsToUse.Count; i++)
                {
                    if (overwriteFieldRules.DatasetsToUse[i])
                    {
                        result = true;
                        break;
                    }
                }
                if (result == false)
                {
                    message = "At least one dataset should be checked in the top most master field";
                }
            }
            else
            {
                message = "At least one field should be checked in the column Master Record Assignment";
            }
            return result;
        }

        public OverwriteFieldRules GetTheTopMostMasterField()
        {
            OverwriteFieldRules result = null;
            // Walks rows in master assignment order, so "top most" means the first row of that
            // grid with MergeUsingThisField set, mapped to its rule. The loop bound assumes the
            // grid has as many rows as there are rules.
            for (int rowIndex = 0; rowIndex < overwriteFieldRulesList.Count; rowIndex++)
            {
                if (ResultIndexer.MasterRecordAssignment[rowIndex].MergeUsingThisField)
                {
                    int otherRowIndex = GetRemappedIndex(rowIndex);
                    result = overwriteFieldRulesList[otherRowIndex];
                    break;
                }
            }
            return result;
        }

        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            // rowIndex is a row of the master assignment grid and is remapped to a rule. Only the
            // MasterRecordAssignment column reads that grid row directly. Returns null when there
            // is no master record assignment.
            object data = null;
            if (masterRecordAssignment != null)
            {
                int datasetColIndex;
                int fieldRulesIndex = GetRemappedIndex(rowIndex);
                OverwriteFieldRules overwriteFieldRules = overwriteFieldRulesList[fieldRulesIndex];
                switch (GetColumType(colIndex, out datasetColIndex))
                {
                    case ColumnTypes.Name:
                        data = overwriteFieldRules.FieldName;
                        break;
                    case ColumnTypes.Dataset:
                        data = overwriteFieldRules.DatasetsToUse[datasetColIndex];
                        break;
                    case ColumnTypes.RuleToApply:
                        data = overwriteFieldRules.RuleToString(overwriteFieldRules.RuleToApply);
                        break;
                    case ColumnTypes.LinkToField:
                        if (overwriteFieldRules.OverwriteRulesFromAnotherField != null)
                        {
                            data = overwriteFieldRules.OverwriteRulesFromAnotherField.FieldName;
                        }
                        else
                        {
                            data = "";
                        }
                        break;
                    case ColumnTypes.Activated:
                        data = overwriteFieldRules.Activated;
                        break;
                    case ColumnTypes.MasterRecordAssignment:
                        data = ResultIndexer.MasterRecordAssignment[rowIndex].MergeUsingThisField;
                        break;
					case ColumnTypes.OverwriteOnlyEmptyValues:
						data = overwriteFieldRules.OverwriteOnlyEmptyValues;
						break;
                }
            }
            return data;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            // The Name column has no case, so it cannot be edited. The boolean columns cast obj
            // directly and throw if it is not a bool. A refused link keeps the previous link and
            // shows a message.
            if (masterRecordAssignment != null)
            {
                int fieldRulesIndex = GetRemappedIndex(rowIndex);
                OverwriteFieldRules overwriteFieldRules = overwriteFieldRulesList[fieldRulesIndex];
                int datasetColIndex;
                ColumnTypes columnTypes = GetColumType(colIndex, out datasetColIndex);
                string str = obj as string;
                switch (columnTypes)
                {
                    case ColumnTypes.Dataset:
                        overwriteFieldRules.DatasetsToUse[datasetColIndex] = (bool)obj;
                        break;
                    case ColumnTypes.RuleToApply:
                        overwriteFieldRules.RuleToApply = overwriteFieldRules.StringToRule(str);
                        break;
                    case ColumnTypes.LinkToField:
                        if (!LinkTwoFields(overwriteFieldRules, str))
                        {
                            XtraMessageBox.Show("Circular reference not allowed!");
                        }
                        break;
                    case ColumnTypes.Activated:
                        overwriteFieldRules.Activated = (bool)obj;
                        break;
                    case ColumnTypes.MasterRecordAssignment:
                        ResultIndexer.MasterRecordAssignment[rowIndex].MergeUsingThisField = (bool)obj;
                        break;
                    case ColumnTypes.OverwriteOnlyEmptyValues:
                        overwriteFieldRules.OverwriteOnlyEmptyValues = (bool)obj;
                        break;
                }
            }
        }

        // the count of fields considered in the match
        public int RecordCount { get { return overwriteFieldRulesList.Count; } }

        // column count in the grid: Field Name; Take values from: <Dataset 0>;
        // Take values from <Dataset 1>;... Take values from: <Dataset n>;
        // plus the operation, the inherited rule, the activated flag,
        // the overwrite only empty values flag and the master record assignment column
        public int ColumnCount { get { return project.DataSourceCount + 6; } }

        public string GetColumnName(int colIndex)
        {
            string result = "";
            int datasetColIndex;
            switch (GetColumType(colIndex, out datasetColIndex))
            {
                case ColumnTypes.Name:
                    result = FieldNameItself;
                    break;
                case ColumnTypes.Dataset:
                    // The header uses the data source's name, so the headers follow the project's
                    // data source order.
                    result = "Take data from: " + project[datasetColIndex].Name;
                    break;
                    
                case ColumnTypes.RuleToApply:
                    result = OperationFieldName;
                    break;
                case ColumnTypes.LinkToField:
                    result = LinkToFieldFieldName;
                    break;
                case ColumnTypes.Activated:
                    result = ActivatedFieldName;
                    break;
                case ColumnTypes.MasterRecordAssignment:
                    result = MasterRecordAssignmentFieldName;
                    break;
                case ColumnTypes.OverwriteOnlyEmptyValues:
                    result = OverwriteOnlyEmptyValues;
                    break;
            }
            return result;
        }

        #endregion
    }
}

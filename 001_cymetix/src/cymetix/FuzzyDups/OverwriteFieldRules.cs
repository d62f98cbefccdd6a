using System;
using System.Collections.Generic;
using System.Data;
using cymetix.Generics;

namespace cymetix.FuzzyDups
{
    /// <summary>
    /// Overwrite rules applying to one column in duplicated group rows.
    /// </summary>
    public class OverwriteFieldRules
    {
        public readonly string FieldName;
        public enum Rules
        {
            Longest,
            Shortest,
            Ascending,
            Descending,
            FromMaster,
            LinkToOtherField
        }
        public readonly int TotalNumberOfDatasets;
        private Rules ruleToApply;
        /// <summary>
        /// One flag per dataset, all false at first; a row counts toward source selection only when
        /// the flag for its dataset order number is set.
        /// </summary>
        public readonly List<bool> DatasetsToUse = new List<bool>();
        private DataRow dataRowToOverwriteFrom;
        private OverwriteFieldRules overwriteRulesFromAnotherField;
        private bool overwriteOnlyEmptyValues;
        private string longestText = "Longest";
        private string shortestText = "Shortest";
        private string ascendingText = "Ascending";
        private string descendingText = "Descending";
        private string fromMasterText = "From Master";
        private string linkToOtherFieldText = "Link To Other Field";

        /// <summary>
        /// The constructor has the number of datasets that are used in dupe analysis as input parameter.
        /// </summary>
        /// <param name="totalNumberOfDatasets">Number of datasets used in dupe analysis.</param>
        public OverwriteFieldRules(string fieldName, int totalNumberOfDatasets)
        {
            this.FieldName = fieldName;
            for (int i = 0; i < totalNumberOfDatasets; i++)
            {
                this.DatasetsToUse.Add(false);
            }
        }

        /// <summary>
        /// Overwrite rule to apply when recording results.
        /// </summary>
        public Rules RuleToApply
        {
            get { return ruleToApply; }
            set { ruleToApply = value; }
        }

        /// <summary>
        /// Specifies by some rule which dupe group row data should be used to overwrite across dupe group columns.
        /// </summary>
        public DataRow DataRowToOverwriteFrom
        {
            get
            {
                DataRow result;

                // A linked field defers to the other field's chosen row, and links can chain
                // through several fields.
                if (OverwriteRulesFromAnotherField == null)
                {
                    result = dataRowToOverwriteFrom;
                }
                else
                {
                    result = OverwriteRulesFromAnotherField.DataRowToOverwriteFrom;
                }

                return result;
            }
        }

        /// <summary>
        /// References another column in dupe group by name, from which should be overwrites used instead of this column overwrite rules.
        /// </summary>
        public OverwriteFieldRules OverwriteRulesFromAnotherField
        {
            get { return overwriteRulesFromAnotherField; }
            set { overwriteRulesFromAnotherField = value; }
        }

        /// <summary>
        /// Specifies whether to activate overwrite for this column.
        /// <param name="value">True to activate</param>
        /// </summary>
        public bool Activated
        {
            get
            {
                bool result = false;
                for (int i = 0; i < DatasetsToUse.Count; i++)
                {
                    if (DatasetsToUse[i])
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }

            set
            {
                // Setting false changes nothing; flags already set stay set.
                if (value)
                {
                    for (int i = 0; i < DatasetsToUse.Count; i++)
                    {
                        DatasetsToUse[i] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Specifies whether to overwrite only empty values.
        /// </summary>        
        public bool OverwriteOnlyEmptyValues
        {
            get { return overwriteOnlyEmptyValues; }
            set { overwriteOnlyEmptyValues = value; }
        }

        /// <summary>
        /// Translates overwrite rule enum to string.
        /// </summary>
        /// <param name="rule">Overwrite rule</param>
        /// <returns>Overwrite rule as string enum value</returns>
        public string RuleToString(Rules rule)
        {
            string result = "";

            switch (rule)
            {
                case Rules.Longest:
                    result = longestText;
                    break;
                case Rules.Shortest:
                    result = shortestText;
                    break;
                case Rules.Ascending:
                    result = ascendingText;
                    break;
                case Rules.Descending:
                    result = descendingText;
                    break;
                case Rules.FromMaster:
                    result = fromMasterText;
                    break;
                case Rules.LinkToOtherField:
                    result = linkToOtherFieldText;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Translates a string to an even in a rules enum.
        /// </summary>
        /// <param name="ruleText">Overwrite rule text</param>
        /// <returns>Overwrite rule as enum value</returns>
        public Rules StringToRule(string ruleText)
        {
            // Unknown text falls back to Longest.
            Rules result = Rules.Longest;

            if (ruleText == longestText)
            {
                result = Rules.Longest;
            }
            else if (ruleText == shortestText)
            {
                result = Rules.Shortest;
            }
            else if (ruleText == ascendingText)
            {
                result = Rules.Ascending;
            }
            else if (ruleText == descendingText)
            {
                result = Rules.Descending;
            }
            else if (ruleText == fromMasterText)
            {
                result = Rules.FromMaster;
            }
            else if (ruleText == linkToOtherFieldText)
            {
                result = Rules.LinkToOtherField;
            }

            return result;
        }

        /// <summary>
        /// Specifies by some rule which dupe group row data should be used to overwrite across dupe group columns.
        /// </summary>
        /// <param name="groupRows">Dupe group rows list</param>
        /// <param name="masterRow">Master row of dupe group</param>
        public void DetermineSourceRow(List<DataRow> groupRows, DataRow masterRow)
        {
            // A linked field has no row of its own to choose; the getter takes the linked field's
            // choice.
            if (RuleToApply == Rules.LinkToOtherField)
            {
                return;
            }

            if (RuleToApply == Rules.FromMaster)
            {
                dataRowToOverwriteFrom = masterRow;
                return;
            }

            // Cleared so a group where no row qualifies leaves no source row, and nothing is
            // overwritten.
            dataRowToOverwriteFrom = null;
            object value = DBNull.Value;
            int thisLength = 0;
            if (RuleToApply == Rules.Shortest)
            {
                // Starting at Int32.MaxValue lets the first non-null value always win for
                // Shortest; Longest starts at 0, so a row only wins with a trimmed length above 0.
                thisLength = Int32.MaxValue;
            }
            int compareLength;
            // Variables for ascending and descending compares
            bool isFirst = false;
            int gardeLioDatasetOrderNumber;
            for (int i = 0; i < groupRows.Count; i++)
            {
                DataRow row = groupRows[i];
                // Column 1 holds the dataset order number, used as an index into DatasetsToUse, so
                // it must be below the dataset count.
                gardeLioDatasetOrderNumber = (int)row[1];
                // Rows with column 8 set are never chosen as source and never overwritten below.
                if (DatasetsToUse[gardeLioDatasetOrderNumber] && !(bool)row[8])
                {
                    if (!isFirst)
                    {
                        isFirst = true;
                        value = row[FieldName];
                        // For Ascending and Descending the first qualifying row is the starting
                        // candidate, so a single qualifying row is chosen even if its value is
                        // null.
                        if (RuleToApply == Rules.Ascending || RuleToApply == Rules.Descending)
                        {
                            dataRowToOverwriteFrom = row;
                        }
                    }
                    object rowValue = row[FieldName];

                    switch (RuleToApply)
                    {
                        case Rules.Longest:
                        case Rules.Shortest:
                            if (rowValue == DBNull.Value)
                            {
                                // Null values never win Longest or Shortest.
                                continue;
                            }
                            compareLength = rowValue.ToString().Trim().Length;
                            // Strict comparisons keep the earliest row on ties; for Longest,
                            // lengths "ab " 2 and "abc" 3 choose "abc".
                            if ((RuleToApply == Rules.Longest && thisLength < compareLength) ||
                                (RuleToApply == Rules.Shortest && thisLength > compareLength))
                            {
                                thisLength = compareLength;
                                dataRowToOverwriteFrom = row;
                            }
                            break;
                        case Rules.Ascending:
                        case Rules.Descending:
                            int compareResult = Comparison.CompareObjects(value, rowValue);
                            // Ascending replaces the candidate when it compares greater than the
                            // row value, keeping the lowest; Descending keeps the highest.
                            if ((RuleToApply == Rules.Ascending && compareResult == 1) ||
                                (RuleToApply == Rules.Descending && compareResult == -1))
                            {
                                value = rowValue;
                                dataRowToOverwriteFrom = row;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// In DataTable specified in parameters, overwrites values in this OverwriteColumnRules column with some
        /// values from DataRow determined previously.
        /// </summary>
        /// <param name="groupRows">Dupe group rows list</param>
        /// <param name="resultTable">Resuts DataTable where with duplicates input where duplicates are locked</param>
        /// <param name="resultsChangeLog">DataRows for changed MatchObjectTable rows</param>
        public void OverwriteData(List<DataRow> groupRows, DataTableMapped resultTable, TwoIntKeysDictionary<DataRow> resultsChangeLog)
        {
            // Must run after DetermineSourceRow for this group and, for linked fields, for the
            // linked field too.
            if (DataRowToOverwriteFrom != null)
            {
                object valueFromRow = DataRowToOverwriteFrom[FieldName];
                // A null winning value is never copied.
                if (valueFromRow != DBNull.Value)
                {
                    bool dataChanged = false;
                    for (int i = 0; i < groupRows.Count; i++)
                    {
                        DataRow row = groupRows[i];
                        // The source row, rows with equal values and rows with column 8 set are
                        // left unchanged.
                        if (row != DataRowToOverwriteFrom &&
                            Comparison.CompareObjects(row[FieldName], valueFromRow) != 0 &&
                            !(bool)row[8])
                        {
                            if ((!OverwriteOnlyEmptyValues) ||
                                (OverwriteOnlyEmptyValues && Comparison.IsValueEmpty(row[FieldName])))
                            {
                                row[FieldName] = valueFromRow;
                                dataChanged = true;
                            }
                        }
                    }
                    if (dataChanged)
                    {
                        // Column 0 holds the row index; one log entry keyed by row index and
                        // column ordinal is added per changed group, recording the source row.
                        int rowIndex = (int)DataRowToOverwriteFrom[0];
                        resultsChangeLog.Add(rowIndex, resultTable.Columns[this.FieldName].Ordinal, DataRowToOverwriteFrom);
                    }
                }
            }
        }

        /// <summary>
        /// Check to see if overwrite todos already have the referenced fieldName not to create circular references.
        /// </summary>
        /// <param name="referencedFieldName">FieldName we are checking against to see if already has been referenced in todos.</param>
        public bool IsAlreadyReferencedInLinks(string referencedFieldName)
        {
            bool result = false;

            if (OverwriteRulesFromAnotherField != null)
            {
                if (OverwriteRulesFromAnotherField.FieldName == referencedFieldName)
                {
                    result = true;
                }
                else
                {
                    result = OverwriteRulesFromAnotherField.IsAlreadyReferencedInLinks(referencedFieldName);
                }
            }

            return result;
        }
    }
}

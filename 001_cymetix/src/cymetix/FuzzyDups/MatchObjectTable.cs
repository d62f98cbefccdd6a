/*
 * Holds the rows and columns of a matching run and presents them to the grid helper as one flat
 * table. Column 0 is the data source name. Next come one column per match column, read from
 * ValuesVariableTable, then the transfer columns from TransferValuesVariableTable. Last come the
 * fixed result fields, read from each row's corresponding result-table row. Match-definition state
 * lives in the columns: FirstMatchDefinition and NextMatchDefinition move them all and then point
 * MatchDefinitionInfoList at the first column's active index.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Core.Licensing;
using cymetix.Data;
using cymetix.Data.MatchDefinition;
using cymetix.FuzzyDistances;
using cymetix.XtraGridHelper;

namespace cymetix.FuzzyDups
{
    public class MatchObjectTable : IContainer2CoordsMapper, IDisposable
    {
        /// <summary>
        /// Counts toward the demo limit in AddRow; it grows once per column of each row that has a
        /// result-table row.
        /// </summary>
        private int duplicatesCounter;
        private ResultIndexer indexer;
        private int totalRowCount;

        private List<MatchObjectColumn> columns = new List<MatchObjectColumn>();
        public readonly List<CachedMatchObjectRow> Rows = new List<CachedMatchObjectRow>();
        private List<string> nonSelectedFieldNames = new List<string>();
        private NumericDistance numericDistance;

        private VariableTypesTable transferValuesVariableTable;
        private VariableTypesTable valuesVariableTable;
        private MatchDefinitionInfoList matchDefinitionInfoList;

        public MatchObjectTable(ResultIndexer indexer, int totalRowCount)
        {
            Indexer = indexer;
            this.totalRowCount = totalRowCount;
            matchDefinitionInfoList = new MatchDefinitionInfoList(indexer);
        }

        /// <summary>
        /// Assigning an indexer also replaces both variable tables with new empty ones, so values
        /// stored earlier by AddRow can no longer be reached. The constructor assigns through this
        /// setter, so the tables exist from the start.
        /// </summary>
        public ResultIndexer Indexer
        {
            get => indexer;
            set
            {
                indexer = value;
                transferValuesVariableTable = new VariableTypesTable();
                valuesVariableTable = new VariableTypesTable();
            }
        }

        public int TotalRowCount => totalRowCount;

        public List<MatchObjectColumn> Columns => columns;

        /// <summary>
        /// Comes from the active match definition, so it changes whenever FirstMatchDefinition or
        /// NextMatchDefinition switches definitions.
        /// </summary>
        public CrossColumns CrossColumns
        {
            get { return MatchDefinitionInfoList.ActiveMatchDefinitionInfo.CrossColumns; }
        }

        public List<string> NonSelectedFieldNames
        {
            get => nonSelectedFieldNames;
            set => nonSelectedFieldNames = value;
        }

        public NumericDistance NumericDistance
        {
            get => numericDistance;
            set => numericDistance = value;
        }

        /// <summary>
        /// The result table's comment column is looked up by this exact name, spaces included.
        /// </summary>
        private bool isCommentIncluded => Indexer.ResultTable.Columns.Contains(" Comment ");

        /// <summary>
        /// Five fixed fields, or four when the result table has no comment column. Comment is the
        /// last enum member, so leaving it out removes only the final grid column.
        /// </summary>
        private int fixedColumnsCount
        {
            get
            {
                int count = Enum.GetValues(typeof(MatchObjectRow.FixedResultFields)).Length;
                if (!isCommentIncluded)
                {
                    count--;
                }

                return count;
            }
        }

        private int transferColumnsCount =>
#pragma warning disable 612
            TransferValuesVariableTable.ColumnCount;
#pragma warning restore 612

        public VariableTypesTable TransferValuesVariableTable
        {
            get => transferValuesVariableTable;
            set => transferValuesVariableTable = value;
        }

        public VariableTypesTable ValuesVariableTable
        {
            get => valuesVariableTable;
            set => valuesVariableTable = value;
        }

        /// <summary>
        /// Taken from the first column, since the definition methods step all columns together.
        /// With no columns it defaults to 1, and ActiveMatchDefinitionIndex below defaults to 0.
        /// </summary>
        public int MatchDefinitionsCount
        {
            get
            {
                int count = 1;
                if (Columns.Count > 0)
                {
                    count = Columns[0].MatchDefinitionsCount;
                }

                return count;
            }
        }

        public int ActiveMatchDefinitionIndex
        {
            get
            {
                int index = 0;
                if (Columns.Count > 0)
                {
                    index = Columns[0].ActiveMatchDefinitionIndex;
                }

                return index;
            }
        }

        public MatchDefinitionInfoList MatchDefinitionInfoList
        {
            get => matchDefinitionInfoList;
            set => matchDefinitionInfoList = value;
        }

        /// <summary>
        /// Write-only; fuzzy columns store false whatever value is passed.
        /// </summary>
        public bool ExcludeIfNotExact
        {
            set
            {
                for (int i = 0; i < Columns.Count; i++)
                {
                    Columns[i].ExcludeIfNotExact = value;
                }
            }
        }

        /// <summary>
        /// The row's index is its position in Rows before it is appended, and the same index
        /// addresses ValuesVariableTable. Each cell is first read in Memory mode and the result
        /// discarded, before the stored value is taken. When the build is neither registered nor an
        /// unlimited demo and the counter has passed the demo row limit, the cell stores the trial
        /// info value in place of the row's value.
        /// </summary>
        public void AddRow(CachedMatchObjectRow row)
        {
            int rowIndex = Rows.Count;
            Rows.Add(row);
            for (int columnIndex = 0; columnIndex < row.ColumnsCount; columnIndex++)
            {
                _ = row[columnIndex, CachedMatchObjectRow.Modes.Memory];
                if (row.CorrespondingResultTableRow != null)
                {
                    duplicatesCounter++;
                }

                if (!Registration.Registered && !Registration.UnlimitedDemo &&
                                        duplicatesCounter > Registration.DemoRowsLimit())
                {
                    ValuesVariableTable.SetData(Registration.TrialInfo,
                        rowIndex, columnIndex);
                }
                else
                {
                    ValuesVariableTable.SetData(row[columnIndex, CachedMatchObjectRow.Modes.Memory],
                        rowIndex, columnIndex);
                }
            }
        }

        /// <summary>
        /// The shared distance is reset to null and is created, from the indexer's fuzzy level,
        /// only when some numeric column does not use its own level. Each numeric column that does
        /// use its own level gets its own instance from its field's level. Non-numeric columns are
        /// not touched.
        /// </summary>
        public void InitNumericDistancesIfNeeded()
        {
            NumericDistance = null;
            for (int index = 0; index < Columns.Count; index++)
            {
                MatchObjectColumn matchObjectColumn = Columns[index];
                if (matchObjectColumn.Algo == Field.AlgoTypes.Numeric)
                {
                    if (matchObjectColumn.UseOwnFuzzyLevel)
                    {
                        matchObjectColumn.NumericDistance =
                            new NumericDistance(matchObjectColumn.FuzzyLevel);
                    }
                    else
                    {
                        if (NumericDistance == null)
                        {
                            NumericDistance = new NumericDistance(Indexer.FuzzyLevel);
                        }
                    }
                }
            }
        }

        public void FirstMatchDefinition()
        {
            for (int index = 0; index < Columns.Count; index++)
            {
                Columns[index].FirstMatchDefinition();
            }

            if (MatchDefinitionInfoList.Count > 0)
            {
                MatchDefinitionInfoList.SetActiveMatchDefinition(
                    ActiveMatchDefinitionIndex);
            }
        }

        /// <summary>
        /// Every column is advanced, and the result is whatever the last column reports, or true
        /// when there are no columns. The definition info list is then pointed at the first
        /// column's active index.
        /// </summary>
        public bool NextMatchDefinition()
        {
            bool hasNext = true;
            for (int index = 0; index < Columns.Count; index++)
            {
                hasNext = Columns[index].NextMatchDefinition();
            }

            if (MatchDefinitionInfoList.Count > 0)
            {
                MatchDefinitionInfoList.SetActiveMatchDefinition(
                    ActiveMatchDefinitionIndex);
            }

            return hasNext;
        }

        /// <summary>
        /// Example with 3 match columns and 2 transfer columns: grid column 6 becomes 5 after
        /// removing the data source column, fails both range checks, and maps to fixed field 0,
        /// GroupId. Returns null when there are no rows, for a row without a result-table row, and
        /// for Comment when the result table has no comment column.
        /// </summary>
        public object GetData(int rowIndex, int colIndex)
        {
            object obj = null;
            if (Rows.Count > 0)
            {
                if (colIndex == 0)
                {
                    obj = Rows[rowIndex].DataSourceName;
                }
                else
                {
                    colIndex--;
                    if (colIndex < columns.Count)
                    {
                        obj = ValuesVariableTable.GetData(rowIndex, colIndex);
                    }
                    else if (colIndex < Columns.Count + transferColumnsCount)
                    {
                        colIndex -= Columns.Count;
#pragma warning disable 612
                        obj = TransferValuesVariableTable.GetData(rowIndex, colIndex);
#pragma warning restore 612
                    }
                    else
                    {
                        colIndex -= Columns.Count + transferColumnsCount;
                        obj = null;
                        System.Data.DataRow resultRow = Rows[rowIndex].CorrespondingResultTableRow;
                        if (resultRow != null)
                        {
                            // Comment is looked up by name because it is present only in some
                            // tables.
                            switch ((MatchObjectRow.FixedResultFields)colIndex)
                            {
                                case MatchObjectRow.FixedResultFields.GroupId:
                                    obj = resultRow[(int)ReservedColumns.Group];
                                    break;
                                case MatchObjectRow.FixedResultFields.Master:
                                    obj = resultRow[(int)ReservedColumns.Master];
                                    break;
                                case MatchObjectRow.FixedResultFields.Selected:
                                    obj = resultRow[(int)ReservedColumns.Selected];
                                    break;
                                case MatchObjectRow.FixedResultFields.NotDuplicate:
                                    obj = resultRow[(int)ReservedColumns.NotDuplicate];
                                    break;
                                case MatchObjectRow.FixedResultFields.Comment:
                                    if (isCommentIncluded)
                                    {
                                        obj = resultRow[" Comment "];
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Only match columns can be written. The value goes to the row itself, not to
        /// ValuesVariableTable, which is what GetData reads. Column 0, transfer columns and fixed
        /// columns are ignored.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            if (Rows.Count > 0 && colIndex != 0)
            {
                colIndex--;
                if (colIndex < columns.Count)
                {
                    Rows[rowIndex][colIndex] = obj;
                }
            }
        }

        public int RecordCount => Rows.Count;

        /// <summary>
        /// One data source column plus the match, transfer and fixed columns; the count is 0 while
        /// there are no rows.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                int count = 0;
                if (Rows.Count > 0)
                {
                    count = 1 + columns.Count + transferColumnsCount + fixedColumnsCount;
                }

                return count;
            }
        }

        /// <summary>
        /// Follows the same column layout as GetData and returns an empty string while there are no
        /// rows.
        /// </summary>
        public string GetColumnName(int columnIndex)
        {
            string cn = "";
            if (Rows.Count > 0)
            {
                if (columnIndex == 0)
                {
                    cn = "Data source name";
                }
                else
                {
                    columnIndex--;
                    if (columnIndex < Columns.Count)
                    {
                        cn = Columns[columnIndex].ColumnName;
                    }
                    else if (columnIndex < Columns.Count + transferColumnsCount)
                    {
                        columnIndex -= Columns.Count;
                        cn = NonSelectedFieldNames[columnIndex];
                    }
                    else
                    {
                        columnIndex -= Columns.Count + transferColumnsCount;
                        switch ((MatchObjectRow.FixedResultFields)columnIndex)
                        {
                            case MatchObjectRow.FixedResultFields.GroupId:
                                cn = "Group ID";
                                break;
                            case MatchObjectRow.FixedResultFields.Master:
                                cn = "Master";
                                break;
                            case MatchObjectRow.FixedResultFields.Selected:
                                cn = "Selected";
                                break;
                            case MatchObjectRow.FixedResultFields.NotDuplicate:
                                cn = "Not Duplicate";
                                break;
                            case MatchObjectRow.FixedResultFields.Comment:
                                cn = "Comment";
                                break;
                        }
                    }
                }
            }

            return cn;
        }

        /// <summary>
        /// Clears each column's slices, disposes and drops every row, disposes both variable
        /// tables, and then forces a garbage collection. After this the variable tables exist again
        /// only once Indexer is reassigned.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                Columns[i].Slices.Clear();
            }

            for (int i = 0; i < Rows.Count; i++)
            {
                Rows[i].Dispose();
                Rows[i] = null;
            }

            Rows.Clear();
            if (transferValuesVariableTable != null)
            {
                transferValuesVariableTable.Dispose();
                transferValuesVariableTable = null;
            }

            if (valuesVariableTable != null)
            {
                valuesVariableTable.Dispose();
                valuesVariableTable = null;
            }

            GC.Collect();
        }
    }
}

/*
 * Base type for one input row in a matching run, tied to its MatchObjectTable; subclasses supply
 * cell access through the indexer. The row holds per-column widths, a group ID, a data source, its
 * row in the result table, and one flag per match definition that is set when it matches under the
 * active one. GetAllExactHashValues turns the row's exact-match values into one or more hash
 * values, using the column settings of the table's active definition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace cymetix.FuzzyDups
{
    public abstract class MatchObjectRow : IDisposable
    {
        public readonly MatchObjectTable Table;
        public float[] Widths;
        public readonly int ColumnsCount;
        public int RowIndex;
        public int GroupID;
        private int dataSourceId;
        private DataRow correspondingResultTableRow;
        public abstract object this[int index] { get; set; }
        public readonly List<bool> MatchesPerDefinitionList = new List<bool>();

        /// <summary>
        /// Both lists are sized from the table at construction: one width per column and one false
        /// flag per match definition.
        /// </summary>
        public MatchObjectRow(MatchObjectTable table)
        {
            Table = table;
            ColumnsCount = table.Columns.Count;
            Widths = new float[ColumnsCount];
            for (int index = 0; index < Table.MatchDefinitionsCount; index++)
            {
                MatchesPerDefinitionList.Add(false);
            }
        }

        public int DataSourceId
        {
            get { return dataSourceId; }
            set { dataSourceId = value; }
        }

        /// <summary>
        /// Returns an empty string when the row has no table or the table has no indexer.
        /// </summary>
        public string DataSourceName
        {
            get
            {
                string name = "";
                if (Table != null)
                {
                    if (Table.Indexer != null)
                    {
                        name = Table.Indexer.GetDataSourceName(DataSourceId);
                    }
                }

                return name;
            }
        }

        public DataRow CorrespondingResultTableRow
        {
            get => correspondingResultTableRow;
            set => correspondingResultTableRow = value;
        }

        #region NGramsCount

        /// <summary>
        /// Not stored per row: both counts are read from and written to the table's active match
        /// definition info, so every row of the table shares them.
        /// </summary>
        public int NonCrossColumnsNGramsCount
        {
            get
            {
                return Table.MatchDefinitionInfoList.
                    ActiveMatchDefinitionInfo.NonCrossColumnsNGramsCount;
            }
            set
            {
                Table.MatchDefinitionInfoList.
                    ActiveMatchDefinitionInfo.NonCrossColumnsNGramsCount = value;
            }
        }

        public int CrossColumnsNGramsCount
        {
            get
            {
                return Table.MatchDefinitionInfoList.
                    ActiveMatchDefinitionInfo.CrossColumnsNGramsCount;
            }
            set
            {
                Table.MatchDefinitionInfoList.
                    ActiveMatchDefinitionInfo.CrossColumnsNGramsCount = value;
            }
        }

        #endregion

        #region GetAllExactHashValues

        /// <summary>
        /// The lower-cased values of the selected non-cross columns whose ExcludeIfNotExact is true
        /// are joined, each followed by a fixed separator. If the active definition has cross
        /// columns and an exact cross column is selected, the method returns one hash per non-empty
        /// cross value, and none if all those values are empty. Otherwise it returns one hash of
        /// the joined string. For example, A = "Foo" with exact cross C = "Bar" hashes "foo",
        /// separator, separator, "bar".
        /// </summary>
        public List<int> GetAllExactHashValues()
        {
            string bogus = ")(UH$TG*&Y$RF65fhgfx";
            List<int> hashList = new List<int>();
            StringBuilder exportInput = new StringBuilder();
            bool hasExactNonCrossColumnMatchColumn = false;
            bool hasExactCrossColumnMatchColumn = false;
            // First set whether fields exists or not in the selected columns
            for (int columnIndex = 0; columnIndex < Table.Columns.Count; columnIndex++)
            {
                MatchObjectColumn matchObjectColumn = Table.Columns[columnIndex];
                if (matchObjectColumn.SelectedInActiveDefinition)
                {
                    if (matchObjectColumn.ExcludeIfNotExact)
                    {
                        if (!matchObjectColumn.CrossColumnMatch)
                        {
                            hasExactNonCrossColumnMatchColumn = true;
                        }
                    }

                    if (matchObjectColumn.CrossColumnMatch)
                    {
                        if (matchObjectColumn.ExactMatch)
                        {
                            hasExactCrossColumnMatchColumn = true;
                        }
                    }
                    else
                    {
                        if (matchObjectColumn.ExcludeIfNotExact)
                        {
                            if (!matchObjectColumn.CrossColumnMatch)
                            {
                                string columnValue = this[columnIndex].
                                    ToString().ToLower();
                                exportInput.Append(columnValue);
                                exportInput.Append(bogus);
                            }
                        }
                    }
                }
            }

            string exportInputString = exportInput.ToString();
            if (hasExactNonCrossColumnMatchColumn | hasExactCrossColumnMatchColumn)
            {
                int exportInputHash = exportInputString.GetHashCode();
                if (Table.CrossColumns.Count > 0 & hasExactCrossColumnMatchColumn)
                {
                    // Iterate through columns
                    for (int columnIndex = 0; columnIndex < Table.Columns.Count; columnIndex++)
                    {
                        MatchObjectColumn matchObjectColumn = Table.Columns[columnIndex];
                        if (matchObjectColumn.SelectedInActiveDefinition && matchObjectColumn.CrossColumnMatch)
                        {
                            if (matchObjectColumn.ExactMatch)
                            {
                                string columnValue = this[columnIndex].ToString().ToLower();
                                if (!string.IsNullOrEmpty(columnValue))
                                {
                                    // The cross column itself is not part of the hashed text, so
                                    // an equal value in a different cross column gives the same
                                    // hash.
                                    int crossColumnHash = (exportInputString + bogus + columnValue).GetHashCode();
                                    hashList.Add(crossColumnHash);
                                }
                            }
                        }
                    }
                }
                else
                {
                    hashList.Add(exportInputHash);
                }
            }
            else
            {
                // Zero marks a row with no exact columns in play, so all such rows get the same
                // value.
                hashList.Add(0);
            }
            return hashList;
        }

        #endregion

        /// <summary>
        /// Uses the table's active definition index, so it must be called while the definition
        /// being tested is active.
        /// </summary>
        public void SetMatchInActiveDefinition()
        {
            MatchesPerDefinitionList[Table.ActiveMatchDefinitionIndex] = true;
        }
        public virtual void Dispose()
        {
            Widths = null;
            CorrespondingResultTableRow = null;
        }

        /// <summary>
        /// The order matters: MatchObjectTable maps the grid columns after the transfer columns
        /// onto these values by position.
        /// </summary>
        public enum FixedResultFields
        {
            GroupId,
            Master,
            Selected,
            NotDuplicate,
            Comment
        }
    }
}

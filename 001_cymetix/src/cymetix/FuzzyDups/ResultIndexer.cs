/*
 * Runs a duplicate search over one reader in three calls that must come in order. ReadData builds
 * InputTable, DoIndex fills per-column n-gram indexes and per-definition buckets of exact values,
 * and DoMatch scores candidates and builds the result tables. State records how far the run got:
 * ToCancel is polled inside each loop, and once State is Canceled the later steps return at once.
 * After matching, result rows live both in ResultTable and, per group, in ResultsByGroupList, and
 * the editing methods keep these, CorrespondingRows and SummaryTable in step. Dispose releases the
 * tables and deletes the temporary index folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using cymetix.Data;
using cymetix.Data.MatchDefinition;
using cymetix.Generics;

namespace cymetix.FuzzyDups
{
    /// <summary>
    /// Index of match results. ReadData copies the reader's rows into InputTable, DoIndex cuts the
    /// fuzzy values of every match definition into n-grams, and DoMatch collects, for each row, the
    /// rows sharing enough n-grams (RowsMatcher), scores them, groups the matches and hands the
    /// groups to ResultsProcessor. The groups end up in ResultTable: the reserved columns, the
    /// match fields, the score columns, the transfer fields and, when asked for, " Comment ".
    /// </summary>
    public class ResultIndexer : IDisposable
    {
        /// <summary>
        /// Progress callbacks fire each time the percent passes another multiple of 5, as
        /// reportPercent shows, and again with 100 at the end of each pass.
        /// </summary>
        public const int PercentCompleteStep = 5;
        /// <summary>
        /// OnSqlReadBlockCompleted is raised after every 1000th row read, with the running count.
        /// </summary>
        private const int sqlReadBlockSize = 1000;
        /// <summary>
        /// Passed to every column's StringSlices when DoIndex creates them.
        /// </summary>
        private const int chunkRecordCount = 100000;

        public delegate void PercentCompletedDelegate(ResultIndexer resultIndexer, int percent);
        public delegate void SqlReadBlockCompletedDelegate(ResultIndexer resultIndexer, int recordsCompleted);
        public delegate void SqlReadCompletedDelegate(ResultIndexer resultIndexer, int totalRecords);
        /// <summary>
        /// Returns true to keep a row; GetFilteredInputRows copies only the rows for which it does.
        /// </summary>
        public delegate bool OnRowFilteringDelegate(CachedMatchObjectRow matchObjectRow);

        /// <summary>
        /// Created, then Read after ReadData, Indexed after DoIndex and Matched after DoMatch. A
        /// step that sees ToCancel ends in Canceled, and DoIndex and DoMatch do nothing when they
        /// start in that state.
        /// </summary>
        public enum States
        {
            Created,
            Read,
            Indexed,
            Matched,
            Canceled
        }

        /// <summary>
        /// True while any indexer reads or matches; the evaluation row limit does not apply then.
        /// </summary>
        public static bool MatchInProgress;

        /// <summary>
        /// Invoked synchronously inside the read, index, match and filter loops on the caller's
        /// thread; null means no report.
        /// </summary>
        public SqlReadBlockCompletedDelegate OnSqlReadBlockCompleted;
        public SqlReadCompletedDelegate OnSqlReadCompleted;
        public PercentCompletedDelegate OnIndexPercentCompleted;
        public PercentCompletedDelegate OnMatchPercentCompleted;
        public PercentCompletedDelegate OnFilterPercentCompleted;

        public bool ExcludeRecordsWhereAnyFieldHasMatchScoreZero;
        /// <summary>
        /// When set, DoMatch never scores a pair whose two rows have the same DataSourceId.
        /// </summary>
        public bool FindDuplicatesWithinDifferentTablesOnly;
        public bool MergingInProgress;
        /// <summary>
        /// Polled before each row is read, indexed or matched. Setting it stops the step at the
        /// next row and leaves State as Canceled.
        /// </summary>
        public bool ToCancel;

        /// <summary>
        /// Source Id value to data source index, for sources matched as one multi-source table.
        /// </summary>
        public readonly Dictionary<string, int> dataSourceIds = new Dictionary<string, int>();

        private readonly ISimpleReader iReader;
        private readonly StringSlices.Modes indexMode;
        private readonly int totalRecordCount;
        /// <summary>
        /// Share of a row's n-grams a candidate must reach before it is scored; see isCandidate.
        /// </summary>
        private readonly float fastCandidateLevel;
        private readonly MasterRecordAssignment masterRecordAssignment;
        private readonly List<string> selectedCategoriesNames;
        /// <summary>
        /// Minimum total for a pair to be grouped, on the scale of RowScore.GetTotalScore. It is
        /// also the n-gram level for columns without their own level.
        /// </summary>
        private float fuzzyLevel;
        private States state = States.Created;

        private MatchObjectTable inputTable;
        private DataTableMapped resultTable;
        private DataTableMapped summaryTable;
        /// <summary>
        /// Group number to its result rows in the order they were written. The first row written is
        /// the master unless the master record rules change it.
        /// </summary>
        private readonly Dictionary<int, List<DataRow>> resultsByGroupList = new Dictionary<int, List<DataRow>>();
        /// <summary>
        /// Result row to the input row it shows; removeResultRow drops entries as rows leave the
        /// table.
        /// </summary>
        private readonly Dictionary<DataRow, CachedMatchObjectRow> correspondingRows = new Dictionary<DataRow, CachedMatchObjectRow>();
        private readonly TwoIntKeysDictionary<DataRow> resultsChangeLog = new TwoIntKeysDictionary<DataRow>();
        private readonly ScoreColumnInfos scoreColumnInfos = new ScoreColumnInfos();
        private readonly DataColumnInfos dataColumnInfos = new DataColumnInfos();
        /// <summary>
        /// One dictionary per match definition, in definition order, from a bucket hash made by
        /// definitionGroupHash to the indexes of the rows in that bucket. DoIndex fills it, and
        /// collectSliceInfos reads the entry for the definition being matched.
        /// </summary>
        private readonly List<Dictionary<int, List<int>>> exactGroupsPerDefinition = new List<Dictionary<int, List<int>>>();
        /// <summary>
        /// One entry per written result row; the row's MatchDefinitionIndex column holds the
        /// entry's position.
        /// </summary>
        private readonly List<double> definitionScores = new List<double>();
        /// <summary>
        /// Per input row, its best total score in each definition, filled by keepDefinitionScore
        /// during DoMatch.
        /// </summary>
        private readonly Dictionary<CachedMatchObjectRow, double[]> rowScoresPerDefinition = new Dictionary<CachedMatchObjectRow, double[]>();
        /// <summary>
        /// Per input row and definition, the RowScore of the pair that gave the best total above.
        /// </summary>
        private readonly Dictionary<CachedMatchObjectRow, RowScore[]> columnScoresPerDefinition = new Dictionary<CachedMatchObjectRow, RowScore[]>();
        /// <summary>
        /// Groups from DoMatch, one per top row; buildResults replaces the list with the one
        /// ResultsProcessor returns.
        /// </summary>
        private List<GroupOfMatchCandidates> groups = new List<GroupOfMatchCandidates>();
        /// <summary>
        /// Index of the next pre-made result row that addRematchedRow fills.
        /// </summary>
        private int resultRowCursor;
        private int firstScoreFieldIndex;
        private int firstTransferFieldIndex;
        /// <summary>
        /// Temporary folder of this run's index, created in File mode and deleted by Dispose.
        /// </summary>
        private string indexPath;

        /// <summary>
        /// Only stores the arguments; nothing is read until ReadData.
        /// </summary>
        public ResultIndexer(ISimpleReader iReader, StringSlices.Modes indexMode, int totalRecordCount,
            float fuzzyLevel, float fastCandidateLevel, MasterRecordAssignment masterRecordAssignment,
            List<string> selectedCategoriesNames)
        {
            this.iReader = iReader;
            this.indexMode = indexMode;
            this.totalRecordCount = totalRecordCount;
            this.fuzzyLevel = fuzzyLevel;
            this.fastCandidateLevel = fastCandidateLevel;
            this.masterRecordAssignment = masterRecordAssignment;
            this.selectedCategoriesNames = selectedCategoriesNames;
        }

        #region Properties

        public ISimpleReader IReader
        {
            get { return iReader; }
        }

        public MasterRecordAssignment MasterRecordAssignment
        {
            get { return masterRecordAssignment; }
        }

        public float FuzzyLevel
        {
            get { return fuzzyLevel; }
            set { fuzzyLevel = value; }
        }

        public States State
        {
            get { return state; }
        }

        /// <summary>
        /// Taxonomy projects keep the groups apart: groups are not joined after matching.
        /// </summary>
        public bool Taxonomy
        {
            get
            {
                // A reader that is not a DataMatch.Project gives false.
                DataMatch.Project project = iReader as DataMatch.Project;
                return project != null && project.MatchTaxonomy;
            }
        }

        public List<string> SelectedCategoriesNames
        {
            get { return selectedCategoriesNames; }
        }

        public MatchObjectTable InputTable
        {
            get { return inputTable; }
        }

        public DataTableMapped ResultTable
        {
            get { return resultTable; }
        }

        /// <summary>
        /// One row per group: its number, how many rows it holds and the match fields of its first
        /// row.
        /// </summary>
        public DataTableMapped SummaryTable
        {
            get { return summaryTable; }
        }

        public Dictionary<int, List<DataRow>> ResultsByGroupList
        {
            get { return resultsByGroupList; }
        }

        public Dictionary<DataRow, CachedMatchObjectRow> CorrespondingRows
        {
            get { return correspondingRows; }
        }

        /// <summary>
        /// Keyed by group and result column: the row whose value a merge wrote into that column.
        /// </summary>
        public TwoIntKeysDictionary<DataRow> ResultsChangeLog
        {
            get { return resultsChangeLog; }
        }

        public ScoreColumnInfos ScoreColumnInfos
        {
            get { return scoreColumnInfos; }
        }

        public DataColumnInfos DataColumnInfos
        {
            get { return dataColumnInfos; }
        }

        public int GroupsCount
        {
            get { return resultsByGroupList.Count; }
        }

        /// <summary>
        /// Reserved columns are addressed as (int)ReservedColumns.X, so createResultTable must add
        /// them in the order of the enum's values, and the data fields start right after the last
        /// of them.
        /// </summary>
        public int ReservedColumnCount
        {
            get { return Enum.GetNames(typeof(ReservedColumns)).Length; }
        }

        public int FirstDataFieldIndex
        {
            get { return ReservedColumnCount; }
        }

        public int FirstScoreFieldIndex
        {
            get { return firstScoreFieldIndex; }
        }

        public int FirstTransferFieldIndex
        {
            get { return firstTransferFieldIndex; }
        }

        public int TransferColumnCount
        {
            // Zero until ReadData has made InputTable.
            get { return inputTable == null ? 0 : inputTable.TransferValuesVariableTable.ColumnCount; }
        }

        public int MatchDefinitionsCount
        {
            // One until ReadData has made InputTable.
            get { return inputTable == null ? 1 : inputTable.MatchDefinitionsCount; }
        }

        /// <summary>
        /// The total score of a row, in percent.
        /// </summary>
        public string ScoreColumnName
        {
            get { return ReservedColumns.MaxScore.ToString(); }
        }

        #endregion

        public string GetDataSourceName(int dataSourceId)
        {
            return iReader.GetDataSourceName(dataSourceId);
        }

        #region Reading

        /// <summary>
        /// Copies every record of the reader into InputTable: the selected fields become match
        /// columns, the transfer fields are kept beside them.
        /// </summary>
        public void ReadData()
        {
            // Set for the whole read and cleared in finally, even when the reader throws.
            MatchInProgress = true;
            try
            {
                Fields fields = iReader.Fields;
                fields.ExtractFieldsForRead();
                inputTable = new MatchObjectTable(this, totalRecordCount);
                List<Field> selectedFields = fields.SelectedFields;
                List<Field> transferFields = fields.TransferFields;
                // Selected field i becomes match column i with ColumIndex i. Later code reads
                // values by that index, so the order of SelectedFields fixes the column order in
                // every table built from InputTable.
                for (int i = 0; i < selectedFields.Count; i++)
                {
                    MatchObjectColumn column = new MatchObjectColumn(inputTable, selectedFields[i]);
                    inputTable.Columns.Add(column);
                    column.ColumIndex = i;
                    inputTable.ValuesVariableTable.AddField(column.ColumnName);
                }
                // Transfer fields are not matched; their values go to a separate table and come
                // back as the last result columns.
                for (int i = 0; i < transferFields.Count; i++)
                {
                    inputTable.NonSelectedFieldNames.Add(transferFields[i].Name);
                    inputTable.TransferValuesVariableTable.AddField(transferFields[i].Name);
                }

                // A negative ordinal means there is no Source Id field, and dataSourceIds stays
                // empty.
                int sourceIdOrdinal = fields.GetIndex("Source Id");
                int rowIndex = 0;
                // ToCancel is checked before each Read, so a cancelled read keeps the rows already
                // copied.
                while (!ToCancel && iReader.Read())
                {
                    CachedMatchObjectRow row = new CachedMatchObjectRow(inputTable);
                    row.RowIndex = rowIndex;
                    row.DataSourceId = iReader.DataSourceId;
                    for (int c = 0; c < selectedFields.Count; c++)
                    {
                        // A null value is stored as DBNull, whose text is empty, so its width is
                        // 0.
                        object value = iReader.Value(selectedFields[c].Ordinal) ?? DBNull.Value;
                        row[c, CachedMatchObjectRow.Modes.Memory] = value;
                        row.Widths[c] = value.ToString().Length;
                    }
                    inputTable.AddRow(row);
                    for (int t = 0; t < transferFields.Count; t++)
                    {
                        object value = iReader.Value(transferFields[t].Ordinal) ?? DBNull.Value;
                        // Transfer values are keyed by rowIndex, the same number stored in
                        // row.RowIndex.
                        inputTable.TransferValuesVariableTable.SetData(value, rowIndex, t);
                    }
                    if (sourceIdOrdinal >= 0)
                    {
                        // Convert.ToString gives an empty string for null and DBNull, so rows
                        // without an id are skipped. The first row seen with a given id fixes its
                        // data source index.
                        string sourceId = Convert.ToString(iReader.Value(sourceIdOrdinal));
                        if (!string.IsNullOrEmpty(sourceId) && !dataSourceIds.ContainsKey(sourceId))
                        {
                            dataSourceIds.Add(sourceId, row.DataSourceId);
                        }
                    }
                    rowIndex++;
                    // rowIndex has already been counted up, so the callback sees 1000, 2000 and so
                    // on.
                    if (rowIndex % sqlReadBlockSize == 0 && OnSqlReadBlockCompleted != null)
                    {
                        OnSqlReadBlockCompleted(this, rowIndex);
                    }
                }
                // Raised after a cancelled read too, with the number of rows actually copied.
                if (OnSqlReadCompleted != null)
                {
                    OnSqlReadCompleted(this, rowIndex);
                }
                state = ToCancel ? States.Canceled : States.Read;
            }
            finally
            {
                MatchInProgress = false;
            }
        }

        #endregion

        #region Indexing

        /// <summary>
        /// Mixes a row's exact-values hash with the definition number so that buckets of different
        /// definitions get different keys. Example: hash 10 gives 10 * 397 ^ 0 = 3970 under
        /// definition 0 and 3970 ^ 1 = 3971 under definition 1. The unchecked block makes large
        /// hashes wrap around even in a checked build.
        /// </summary>
        private static int definitionGroupHash(int groupHash, int definitionIndex)
        {
            return unchecked(groupHash * 397 ^ definitionIndex);
        }

        /// <summary>
        /// The lower-cased value of a fuzzy column as the n-grams are cut from it; SoundEx columns
        /// are indexed by their SoundEx code.
        /// </summary>
        private static string matchValue(MatchObjectRow row, MatchObjectColumn column)
        {
            // Lower-casing makes the n-grams, and with them the candidate search, ignore case.
            string value = row[column.ColumIndex].ToString().ToLower();
            if (column.Algo == Field.AlgoTypes.SoundEx)
            {
                // A SoundEx column is indexed by the code, so similar-sounding values share
                // n-grams.
                value = FuzzyDistances.Soundex.GenerateSoundEx(value, column.Acronym);
            }
            return value;
        }

        private List<string> slices(MatchObjectRow row, MatchObjectColumn column)
        {
            string value = matchValue(row, column);
            // An empty value yields no n-grams: the row adds nothing to this column's index and
            // cannot be found through it.
            if (value.Length == 0)
            {
                return new List<string>();
            }
            // A numeric column with a NumericDistance is keyed by that object's region strings
            // instead of n-grams.
            if (column.Algo == Field.AlgoTypes.Numeric && column.NumericDistance != null)
            {
                return column.NumericDistance.GetUniqueRegionStrings(value);
            }
            // A column with its own fuzzy level slices by that level; the others use the indexer's
            // level.
            return StringSlicer.Slice(ref value, column.UseOwnFuzzyLevel ? column.FuzzyLevel : fuzzyLevel, column.Algo, column.Acronym);
        }

        private static bool isFuzzyInActiveDefinition(MatchObjectColumn column)
        {
            // Exact columns never get n-grams; they take part only through the exact-value hashes.
            return column.SelectedInActiveDefinition && !column.ExactMatch;
        }

        /// <summary>
        /// Builds, for every match definition, the n-gram index of the fuzzy columns and the
        /// buckets of rows sharing the same exact-column values.
        /// </summary>
        public void DoIndex()
        {
            if (state == States.Canceled)
            {
                return;
            }
            MatchInProgress = true;
            try
            {
                // A new folder name on every call. It is created only in File mode, but Dispose
                // deletes it whenever it exists.
                indexPath = Path.Combine(Path.GetTempPath(), "cymetix-index-" + Guid.NewGuid().ToString("N"));
                if (indexMode == StringSlices.Modes.File)
                {
                    Directory.CreateDirectory(indexPath);
                }
                // Every column gets a new StringSlices, so calling DoIndex again starts from an
                // empty index.
                for (int c = 0; c < inputTable.Columns.Count; c++)
                {
                    inputTable.Columns[c].Slices = new StringSlices(inputTable.Columns[c], indexMode, chunkRecordCount, indexPath);
                }
                // Build reads the definitions from the columns ReadData made.
                // InitNumericDistancesIfNeeded runs before the loop so that numeric columns have
                // their NumericDistance when slices is called.
                inputTable.MatchDefinitionInfoList.Build();
                inputTable.InitNumericDistancesIfNeeded();
                exactGroupsPerDefinition.Clear();
                // Without columns no bucket list is made. DoMatch also skips its loop in that
                // case, so the empty exactGroupsPerDefinition is never indexed.
                if (inputTable.Columns.Count == 0)
                {
                    state = States.Indexed;
                    return;
                }

                inputTable.FirstMatchDefinition();
                int definitionIndex = 0;
                bool hasNext = true;
                // definitionIndex counts along with NextMatchDefinition, and one dictionary is
                // added per pass, so exactGroupsPerDefinition[d] belongs to definition d. With two
                // definitions the loop runs for 0 and 1 and stops when the count reaches 2.
                while (hasNext && !ToCancel)
                {
                    Dictionary<int, List<int>> exactGroups = new Dictionary<int, List<int>>();
                    int currentPercent = 0;
                    int rowsCount = inputTable.Rows.Count;
                    for (int i = 0; i < rowsCount && !ToCancel; i++)
                    {
                        currentPercent = reportPercent(OnIndexPercentCompleted, i, rowsCount, currentPercent);
                        CachedMatchObjectRow row = inputTable.Rows[i];
                        // A row can give several exact hashes and is put in each of their buckets.
                        // A row with a single hash of 0, which collectSliceInfos treats as having
                        // no exact values, still lands in bucket 0 * 397 ^ d = d, shared by every
                        // such row of the definition.
                        List<int> groupHashes = row.GetAllExactHashValues();
                        List<int> definitionHashes = new List<int>();
                        foreach (int groupHash in groupHashes)
                        {
                            int hash = definitionGroupHash(groupHash, definitionIndex);
                            definitionHashes.Add(hash);
                            List<int> bucket;
                            if (!exactGroups.TryGetValue(hash, out bucket))
                            {
                                bucket = new List<int>();
                                exactGroups.Add(hash, bucket);
                            }
                            bucket.Add(i);
                        }
                        for (int c = 0; c < inputTable.Columns.Count; c++)
                        {
                            MatchObjectColumn column = inputTable.Columns[c];
                            // Only fuzzy columns of the active definition are indexed; a column
                            // selected only in other definitions is skipped here.
                            if (isFuzzyInActiveDefinition(column))
                            {
                                foreach (string slice in slices(row, column))
                                {
                                    // Each n-gram is stored under every bucket hash of the row, so
                                    // a lookup with the same bucket and n-gram returns only rows
                                    // that also share the exact values. The key is the string's
                                    // hash code, so two n-grams with equal hashes share one list.
                                    column.Slices.Add(definitionHashes, slice.GetHashCode(), i);
                                }
                            }
                        }
                    }
                    // Sent once per definition, so a listener sees the percent start again for
                    // each definition.
                    if (OnIndexPercentCompleted != null)
                    {
                        OnIndexPercentCompleted(this, 100);
                    }
                    exactGroupsPerDefinition.Add(exactGroups);
                    definitionIndex++;
                    hasNext = definitionIndex < inputTable.MatchDefinitionsCount && inputTable.NextMatchDefinition();
                }
                // Leaves the first definition active again for DoMatch and other callers.
                inputTable.FirstMatchDefinition();
                state = ToCancel ? States.Canceled : States.Indexed;
            }
            finally
            {
                MatchInProgress = false;
            }
        }

        #endregion

        #region Matching

        /// <summary>
        /// Returns the next threshold to report, and sends at most one step per call. With 200
        /// rows, i = 0 sends 0 and i = 10 sends 5. With 4 rows, i = 1 reaches 25 but sends only 5,
        /// so small tables trail the true percent.
        /// </summary>
        private int reportPercent(PercentCompletedDelegate onPercent, int index, int count, int currentPercent)
        {
            if (onPercent != null && count > 0 && (index * 100) / count >= currentPercent)
            {
                onPercent(this, currentPercent);
                currentPercent += PercentCompleteStep;
            }
            return currentPercent;
        }

        /// <summary>
        /// For one row under the active definition: the lists of rows that share an n-gram with it
        /// (per fuzzy column, cross columns looked up in each other's index), or, with no fuzzy
        /// column, the rows sharing its exact values.
        /// </summary>
        private List<SliceInfo> collectSliceInfos(CachedMatchObjectRow row, int definitionIndex, out List<SliceInfo.Kinds> kinds)
        {
            List<SliceInfo> infos = new List<SliceInfo>();
            kinds = new List<SliceInfo.Kinds>();
            // Bucket hashes are built the same way as in DoIndex, so the lookups hit the same
            // keys.
            List<int> groupHashes = row.GetAllExactHashValues();
            List<int> definitionHashes = new List<int>();
            foreach (int groupHash in groupHashes)
            {
                definitionHashes.Add(definitionGroupHash(groupHash, definitionIndex));
            }

            bool hasFuzzyColumn = false;
            int nonCrossNGrams = 0;
            int crossNGrams = 0;
            CrossColumns crossColumns = inputTable.CrossColumns;
            for (int c = 0; c < inputTable.Columns.Count; c++)
            {
                MatchObjectColumn column = inputTable.Columns[c];
                if (!isFuzzyInActiveDefinition(column))
                {
                    continue;
                }
                hasFuzzyColumn = true;
                List<string> rowSlices = slices(row, column);
                if (column.CrossColumnMatch)
                {
                    // Cross columns count as one value: their n-gram total is the largest of them,
                    // while other fuzzy columns add up. Example: cross columns with 4 and 6
                    // n-grams give 6; non-cross columns with 3 and 5 give 8.
                    crossNGrams = Math.Max(crossNGrams, rowSlices.Count);
                }
                else
                {
                    nonCrossNGrams += rowSlices.Count;
                }
                foreach (string slice in rowSlices)
                {
                    int sliceHash = slice.GetHashCode();
                    foreach (int hash in definitionHashes)
                    {
                        if (column.CrossColumnMatch)
                        {
                            // An n-gram of a cross column is looked up in the index of every fuzzy
                            // cross column, so a value in one column can meet the same value in
                            // another.
                            for (int k = 0; k < crossColumns.CountFuzzy; k++)
                            {
                                addSliceInfo(infos, row, crossColumns[k, false], slice, hash, sliceHash, SliceInfo.Kinds.FyzzyCrossColumn);
                            }
                        }
                        else
                        {
                            addSliceInfo(infos, row, column, slice, hash, sliceHash, SliceInfo.Kinds.Fuzzy);
                        }
                    }
                }
            }
            // Stored on the row for isCandidate, which compares shared n-grams with these totals.
            row.NonCrossColumnsNGramsCount = nonCrossNGrams;
            row.CrossColumnsNGramsCount = crossNGrams;

            // A kind is listed only when the row has n-grams of it; a row whose fuzzy values are
            // all empty gets no kind and no lookups.
            if (hasFuzzyColumn)
            {
                if (nonCrossNGrams > 0)
                {
                    kinds.Add(SliceInfo.Kinds.Fuzzy);
                }
                if (crossNGrams > 0)
                {
                    kinds.Add(SliceInfo.Kinds.FyzzyCrossColumn);
                }
            }
            else if (groupHashes.Count > 0 && !(groupHashes.Count == 1 && groupHashes[0] == 0))
            {
                // In an exact-only definition, a row without exact values, marked by a single 0
                // hash, looks nothing up. Otherwise each bucket found becomes one lookup with no
                // column and length 0.
                Dictionary<int, List<int>> exactGroups = exactGroupsPerDefinition[definitionIndex];
                foreach (int hash in definitionHashes)
                {
                    List<int> bucket;
                    if (exactGroups.TryGetValue(hash, out bucket))
                    {
                        infos.Add(new SliceInfo(row, null, 0, bucket, SliceInfo.Kinds.Exact));
                    }
                }
                kinds.Add(SliceInfo.Kinds.Exact);
            }
            return infos;
        }

        private static void addSliceInfo(List<SliceInfo> infos, CachedMatchObjectRow row, MatchObjectColumn column,
            string slice, int hash, int sliceHash, SliceInfo.Kinds kind)
        {
            // Buckets or n-grams that no other row shares give null or empty lists, which are not
            // added.
            List<int> rowNumbers = column.Slices.RowNumbers(hash, sliceHash);
            if (rowNumbers != null && rowNumbers.Count > 0)
            {
                infos.Add(new SliceInfo(row, column, slice.Length, rowNumbers, kind));
            }
        }

        /// <summary>
        /// A candidate must share at least FastCandidateLevel of the row's n-grams before it is
        /// scored; rows found through exact values always are.
        /// </summary>
        private bool isCandidate(RowsMatcher.CandidatesCount count, SliceInfo.Kinds kind, CachedMatchObjectRow row)
        {
            switch (kind)
            {
                case SliceInfo.Kinds.Fuzzy:
                    // Example: with a level of 0.5 and 8 non-cross n-grams, a candidate needs at
                    // least 4 shared ones.
                    return count.FuzzyCount >= fastCandidateLevel * row.NonCrossColumnsNGramsCount;
                case SliceInfo.Kinds.FyzzyCrossColumn:
                    return count.FuzzyCrossColumnCount >= fastCandidateLevel * row.CrossColumnsNGramsCount;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Scores every candidate pair under every match definition, groups each row with the rows
        /// it matches, rematches the groups and fills ResultTable and SummaryTable.
        /// </summary>
        public void DoMatch()
        {
            if (state == States.Canceled)
            {
                return;
            }
            MatchInProgress = true;
            try
            {
                // All match state is rebuilt, so DoMatch can run again after DoIndex.
                groups = new List<GroupOfMatchCandidates>();
                rowScoresPerDefinition.Clear();
                columnScoresPerDefinition.Clear();
                // One group per top row across all definitions: matches a row finds under a later
                // definition join the group it started under an earlier one.
                Dictionary<CachedMatchObjectRow, GroupOfMatchCandidates> groupsByTopRow = new Dictionary<CachedMatchObjectRow, GroupOfMatchCandidates>();
                int rowsCount = inputTable.Rows.Count;
                // Without columns nothing is scored, and the result table ends up with no rows.
                if (inputTable.Columns.Count > 0)
                {
                    inputTable.FirstMatchDefinition();
                    int definitionIndex = 0;
                    bool hasNext = true;
                    while (hasNext && !ToCancel)
                    {
                        // A fresh RowsMatcher per definition, so counts never carry over between
                        // definitions.
                        RowsMatcher rowsMatcher = new RowsMatcher(this);
                        int currentPercent = 0;
                        for (int i = 0; i < rowsCount && !ToCancel; i++)
                        {
                            currentPercent = reportPercent(OnMatchPercentCompleted, i, rowsCount, currentPercent);
                            CachedMatchObjectRow rowA = inputTable.Rows[i];
                            List<SliceInfo.Kinds> kinds;
                            List<SliceInfo> infos = collectSliceInfos(rowA, definitionIndex, out kinds);
                            // A row with no lookups never starts a group, though it can still join
                            // others as their candidate.
                            if (infos.Count == 0)
                            {
                                continue;
                            }
                            rowsMatcher.DoCollectedInfosStats(infos, kinds.ToArray());
                            // Each candidate is scored at most once per row and definition, even
                            // when several kinds find it.
                            HashSet<int> scored = new HashSet<int>();
                            foreach (SliceInfo.Kinds kind in kinds)
                            {
                                int statsCount = rowsMatcher.GetStatsCount(kind);
                                for (int k = 0; k < statsCount; k++)
                                {
                                    int rowIndexB;
                                    RowsMatcher.CandidatesCount count = rowsMatcher.GetCandidatesCount(k, out rowIndexB, kind);
                                    // The threshold test comes before scored.Add, so a candidate
                                    // that fails as a fuzzy match can still be scored when the
                                    // cross-column kind finds it.
                                    if (rowIndexB == i || !isCandidate(count, kind, rowA) || !scored.Add(rowIndexB))
                                    {
                                        continue;
                                    }
                                    CachedMatchObjectRow rowB = inputTable.Rows[rowIndexB];
                                    if (FindDuplicatesWithinDifferentTablesOnly && rowA.DataSourceId == rowB.DataSourceId)
                                    {
                                        continue;
                                    }
                                    RowScore rowScore = RowsMatcher.GetRowScore(rowA, rowB, this);
                                    float totalScore = rowScore.GetTotalScore();
                                    // A pair needs both conditions: no column under its own
                                    // threshold, and a total of at least FuzzyLevel.
                                    if (!rowScore.ScoreIsUnderThreshold && totalScore >= fuzzyLevel)
                                    {
                                        GroupOfMatchCandidates group;
                                        if (!groupsByTopRow.TryGetValue(rowA, out group))
                                        {
                                            group = new GroupOfMatchCandidates(rowA, inputTable.CrossColumns);
                                            groupsByTopRow.Add(rowA, group);
                                            groups.Add(group);
                                        }
                                        // When rowB's own turn comes, rowA can join rowB's group
                                        // in the same way, so groups overlap until
                                        // ResultsProcessor rematches them.
                                        group.Add(rowB, rowScore);
                                        rowA.SetMatchInActiveDefinition();
                                        rowB.SetMatchInActiveDefinition();
                                        // Both rows keep the best score they reach in this
                                        // definition, for the definition score columns.
                                        keepDefinitionScore(rowA, definitionIndex, totalScore, rowScore);
                                        keepDefinitionScore(rowB, definitionIndex, totalScore, rowScore);
                                    }
                                }
                            }
                        }
                        if (OnMatchPercentCompleted != null)
                        {
                            OnMatchPercentCompleted(this, 100);
                        }
                        definitionIndex++;
                        hasNext = definitionIndex < inputTable.MatchDefinitionsCount && inputTable.NextMatchDefinition();
                    }
                    inputTable.FirstMatchDefinition();
                }

                // A cancelled match still makes a ResultTable with its columns and a SummaryTable,
                // but adds no result rows.
                if (ToCancel)
                {
                    state = States.Canceled;
                    createResultTable();
                    createSummaryTable();
                    return;
                }

                // Group numbers follow the input order of their top rows. Each top row has one
                // group, so the sort keys never tie.
                groups.Sort(delegate(GroupOfMatchCandidates a, GroupOfMatchCandidates b)
                {
                    return a.TopCandidateRow.RowIndex.CompareTo(b.TopCandidateRow.RowIndex);
                });
                buildResults();
                state = States.Matched;
            }
            finally
            {
                MatchInProgress = false;
            }
        }

        /// <summary>
        /// Keeps the row's best total per definition, and the column scores of that best pair.
        /// </summary>
        private void keepDefinitionScore(CachedMatchObjectRow row, int definitionIndex, float score, RowScore rowScore)
        {
            double[] scores;
            RowScore[] columnScores;
            if (!rowScoresPerDefinition.TryGetValue(row, out scores))
            {
                // Arrays are sized by the definition count when the row gets its first score.
                scores = new double[inputTable.MatchDefinitionsCount];
                rowScoresPerDefinition.Add(row, scores);
                columnScoresPerDefinition.Add(row, columnScores = new RowScore[scores.Length]);
            }
            else
            {
                columnScores = columnScoresPerDefinition[row];
            }
            // The null test makes the first score stick even when it is 0; after that only a
            // higher total replaces it. Example: totals 0.8 then 0.9 in one definition keep 0.9
            // and the RowScore of that pair.
            if (columnScores[definitionIndex] == null || scores[definitionIndex] < score)
            {
                scores[definitionIndex] = score;
                columnScores[definitionIndex] = rowScore;
            }
        }

        #endregion

        #region Result table

        private static DataColumn newColumn(DataTable table, string name, Type type, object defaultValue)
        {
            DataColumn column = table.Columns.Add(name, type);
            // Data and transfer columns pass null and so have no default; their unfilled cells
            // hold DBNull.
            if (defaultValue != null)
            {
                column.DefaultValue = defaultValue;
            }
            return column;
        }

        /// <summary>
        /// Example: with "Name" taken the result is "Name_2", then "Name_3" if that is taken too.
        /// </summary>
        private static string uniqueName(DataTable table, string name)
        {
            string result = name;
            int counter = 2;
            while (table.Columns.Contains(result))
            {
                result = name + "_" + counter;
                counter++;
            }
            return result;
        }

        private void createResultTable()
        {
            resultTable = new DataTableMapped("Results");
            // The info lists are cleared along with the new table, so their result indexes refer
            // to this table.
            scoreColumnInfos.Clear();
            dataColumnInfos.Clear();
            newColumn(resultTable, ReservedColumns.Group.ToString(), typeof(int), 0);
            newColumn(resultTable, ReservedColumns.SourceId.ToString(), typeof(int), 0);
            newColumn(resultTable, ReservedColumns.SourceName.ToString(), typeof(string), "");
            newColumn(resultTable, ReservedColumns.Record.ToString(), typeof(int), 0);
            newColumn(resultTable, ReservedColumns.MatchRec.ToString(), typeof(int), 0);
            newColumn(resultTable, ReservedColumns.MaxScore.ToString(), typeof(double), 0.0);
            newColumn(resultTable, ReservedColumns.Selected.ToString(), typeof(bool), false);
            newColumn(resultTable, ReservedColumns.Master.ToString(), typeof(bool), false);
            newColumn(resultTable, ReservedColumns.NotDuplicate.ToString(), typeof(bool), false);
            newColumn(resultTable, ReservedColumns.MatchDefinitionIndex.ToString(), typeof(int), 0);
            // Entry 0 of scoreColumnInfos is the total score column. addRematchedRow starts at
            // entry 1 and writes the total itself.
            scoreColumnInfos.Add(new ScoreColumnInfo(null, (int)ReservedColumns.MaxScore, 0, ScoreColumnInfo.ScoreTypes.Total));

            for (int c = 0; c < inputTable.Columns.Count; c++)
            {
                MatchObjectColumn column = inputTable.Columns[c];
                // Data column c lands at FirstDataFieldIndex + c because the columns are added in
                // ColumIndex order.
                newColumn(resultTable, uniqueName(resultTable, column.ColumnName), typeof(object), null);
                dataColumnInfos.Add(new DataColumnInfo(column, resultTable.Columns.Count - 1));
            }

            firstScoreFieldIndex = resultTable.Columns.Count;
            int definitionsCount = MatchDefinitionsCount;
            for (int d = 0; d < definitionsCount; d++)
            {
                // With one definition there is no definition total column and no suffix, giving
                // "Name Score". With two, the columns are "Definition 1 Score", "Name Score 1" and
                // so on.
                string suffix = definitionsCount > 1 ? " " + (d + 1) : "";
                if (definitionsCount > 1)
                {
                    newColumn(resultTable, uniqueName(resultTable, "Definition" + suffix + " Score"), typeof(int), null);
                    scoreColumnInfos.Add(new ScoreColumnInfo(null, resultTable.Columns.Count - 1, d, ScoreColumnInfo.ScoreTypes.MatchDefinitionTotal));
                }
                for (int c = 0; c < inputTable.Columns.Count; c++)
                {
                    MatchObjectColumn column = inputTable.Columns[c];
                    // A column gets a score column only in the definitions that select it.
                    if (column.GetSelectedMatchDefinitionIndexes().Contains(d))
                    {
                        newColumn(resultTable, uniqueName(resultTable, column.ColumnName + " Score" + suffix), typeof(int), null);
                        scoreColumnInfos.Add(new ScoreColumnInfo(column, resultTable.Columns.Count - 1, d, ScoreColumnInfo.ScoreTypes.SingleColumn));
                    }
                }
            }

            // Transfer columns come last; the comment column, when added, comes after them.
            firstTransferFieldIndex = resultTable.Columns.Count;
            for (int t = 0; t < inputTable.NonSelectedFieldNames.Count; t++)
            {
                newColumn(resultTable, uniqueName(resultTable, inputTable.NonSelectedFieldNames[t]), typeof(object), null);
            }
        }

        private void buildResults()
        {
            createResultTable();
            resultsByGroupList.Clear();
            correspondingRows.Clear();
            resultsChangeLog.Clear();
            definitionScores.Clear();

            // One result row per top row plus one per candidate is made in advance.
            // addRematchedRow fills them through resultRowCursor, and the unused rest is removed
            // below.
            int rowsCount = 0;
            foreach (GroupOfMatchCandidates group in groups)
            {
                rowsCount += 1 + group.Count;
            }
            for (int i = 0; i < rowsCount; i++)
            {
                resultTable.Rows.Add(resultTable.NewRow());
            }

            ResultsProcessor resultsProcessor = new ResultsProcessor(this);
            resultsProcessor.ListOfGroupCandidates = groups;
            resultsProcessor.OnProgressChanged = OnMatchPercentCompleted;
            resultsProcessor.OnAddRematchedRow = addRematchedRow;
            // ResultsProcessor can call addRematchedRow through OnAddRematchedRow, and it may hand
            // back a different list of groups.
            resultsProcessor.RematchGroups();
            groups = resultsProcessor.ListOfGroupCandidates;

            // Writing starts again from the first pre-made row.
            resultRowCursor = 0;
            int groupId = 0;
            foreach (GroupOfMatchCandidates group in groups)
            {
                // Empty groups take no number, so group numbers run 1, 2, 3 without gaps.
                if (group.Empty || group.TopCandidateRow == null)
                {
                    continue;
                }
                groupId++;
                MatchCandidate best = group[0];
                // The top row is written first, so it becomes master, with the score and row index
                // of its first candidate. Example: top row 7 with candidates 12 and 30 gives rows
                // (7, MatchRec 12), (12, MatchRec 7) and (30, MatchRec 7).
                addRematchedRow(groupId, best.RowScore, group.TopCandidateRow, best.MatchObjectRow.RowIndex, false);
                for (int j = 0; j < group.Count; j++)
                {
                    MatchCandidate candidate = group[j];
                    addRematchedRow(groupId, candidate.RowScore, candidate.MatchObjectRow, group.TopCandidateRow.RowIndex, false);
                }
            }
            // Removing from the end keeps the remaining indexes valid.
            for (int i = resultTable.Rows.Count - 1; i >= resultRowCursor; i--)
            {
                resultTable.Rows.RemoveAt(i);
            }

            if (masterRecordAssignment != null)
            {
                masterRecordAssignment.DetermineMasterRecords(this, false);
            }
            // Accepting here makes the freshly built values the originals that
            // UndoResultTableChanges returns to.
            resultTable.AcceptChanges();
            createSummaryTable();
        }

        /// <summary>
        /// Writes the next result row: the row's place in its group, its score against its partner
        /// (matchedRecordNo), its values, column scores and transfer values. The first row of a
        /// group is its master until the master record rules say otherwise.
        /// </summary>
        private void addRematchedRow(int groupID, RowScore rowScore, CachedMatchObjectRow matchObjectRow, int matchedRecordNo, bool toPermute)
        {
            DataRow dataRow = resultTable.Rows[resultRowCursor];
            List<DataRow> groupRows;
            if (!resultsByGroupList.TryGetValue(groupID, out groupRows))
            {
                groupRows = new List<DataRow>();
                resultsByGroupList.Add(groupID, groupRows);
            }
            // Checked before the row is added to the group list, so the first row written for a
            // group gets Master = true.
            bool isFirstInGroup = groupRows.Count == 0;
            // Scores are stored as percent: a total of 0.876 becomes 87.6.
            double totalScore = rowScore.GetTotalScore() * 100.0;

            dataRow[(int)ReservedColumns.Group] = groupID;
            dataRow[(int)ReservedColumns.SourceId] = matchObjectRow.DataSourceId;
            dataRow[(int)ReservedColumns.SourceName] = GetDataSourceName(matchObjectRow.DataSourceId);
            dataRow[(int)ReservedColumns.Record] = matchObjectRow.RowIndex;
            dataRow[(int)ReservedColumns.MatchRec] = matchedRecordNo;
            dataRow[(int)ReservedColumns.MaxScore] = Math.Round(totalScore, 2);
            dataRow[(int)ReservedColumns.Selected] = false;
            dataRow[(int)ReservedColumns.Master] = isFirstInGroup;
            dataRow[(int)ReservedColumns.NotDuplicate] = false;
            // The column holds this row's slot in definitionScores, not a definition number; slots
            // run 0, 1, 2 in writing order.
            dataRow[(int)ReservedColumns.MatchDefinitionIndex] = definitionScores.Count;
            definitionScores.Add(bestDefinitionScore(matchObjectRow, totalScore));

            for (int c = 0; c < inputTable.Columns.Count; c++)
            {
                dataRow[FirstDataFieldIndex + c] = inputTable.ValuesVariableTable.GetData(matchObjectRow.RowIndex, c);
            }
            for (int s = 1; s < scoreColumnInfos.Count; s++)
            {
                ScoreColumnInfo info = scoreColumnInfos[s];
                object value = DBNull.Value;
                if (info.ScoreType == ScoreColumnInfo.ScoreTypes.MatchDefinitionTotal)
                {
                    double[] scores;
                    if (rowScoresPerDefinition.TryGetValue(matchObjectRow, out scores))
                    {
                        // A definition total is the row's best in that definition, not the score
                        // of this pair.
                        value = (int)Math.Round(scores[info.MatchDefinitionIndex] * 100);
                    }
                }
                else if (info.InputColumn != null && info.MatchDefinitionIndex == rowScore.DefinitionIndex)
                {
                    // Column scores for the definition this pair was scored in come from the pair
                    // itself.
                    value = (int)Math.Round(rowScore[info.InputColumn.ColumIndex] * 100);
                }
                else if (info.InputColumn != null)
                {
                    // Other definitions give the column scores of the row's best pair in them.
                    RowScore[] columnScores;
                    if (columnScoresPerDefinition.TryGetValue(matchObjectRow, out columnScores)
                        && columnScores[info.MatchDefinitionIndex] != null)
                    {
                        value = (int)Math.Round(columnScores[info.MatchDefinitionIndex][info.InputColumn.ColumIndex] * 100);
                    }
                }
                dataRow[info.ResultTableIndex] = value;
            }
            for (int t = 0; t < TransferColumnCount; t++)
            {
                dataRow[firstTransferFieldIndex + t] = inputTable.TransferValuesVariableTable.GetData(matchObjectRow.RowIndex, t);
            }

            groupRows.Add(dataRow);
            if (!correspondingRows.ContainsKey(dataRow))
            {
                correspondingRows.Add(dataRow, matchObjectRow);
            }
            resultRowCursor++;
        }

        private double bestDefinitionScore(CachedMatchObjectRow row, double totalScore)
        {
            // Example: a pair at 82.5 for a row whose best totals are 0.9 and 0.7 gives 90.
            double best = totalScore;
            double[] scores;
            if (rowScoresPerDefinition.TryGetValue(row, out scores))
            {
                foreach (double score in scores)
                {
                    best = Math.Max(best, score * 100.0);
                }
            }
            return Math.Round(best, 2);
        }

        /// <summary>
        /// The higher of the best scores, across all definitions, of two result rows; the
        /// arguments are the rows' MatchDefinitionIndex values.
        /// </summary>
        public double GetMaxScoreFromAllDefinitions(int matchDefinitionIndexA, int matchDefinitionIndexB)
        {
            // A slot outside definitionScores counts as 0.
            double scoreA = matchDefinitionIndexA >= 0 && matchDefinitionIndexA < definitionScores.Count ? definitionScores[matchDefinitionIndexA] : 0;
            double scoreB = matchDefinitionIndexB >= 0 && matchDefinitionIndexB < definitionScores.Count ? definitionScores[matchDefinitionIndexB] : 0;
            return Math.Max(scoreA, scoreB);
        }

        private void createSummaryTable()
        {
            summaryTable = new DataTableMapped("Summary");
            summaryTable.Columns.Add(SummaryReservedColumns.Group.ToString(), typeof(int));
            summaryTable.Columns.Add(SummaryReservedColumns.Counted.ToString(), typeof(int));
            // Before any result table exists, the summary has only the group and count columns.
            if (resultTable == null)
            {
                return;
            }
            for (int c = FirstDataFieldIndex; c < firstScoreFieldIndex; c++)
            {
                summaryTable.Columns.Add(uniqueName(summaryTable, resultTable.Columns[c].ColumnName), typeof(object));
            }
            // Groups appear in dictionary order, and a group emptied by edits is left out.
            foreach (KeyValuePair<int, List<DataRow>> pair in resultsByGroupList)
            {
                if (pair.Value.Count == 0)
                {
                    continue;
                }
                DataRow summaryRow = summaryTable.NewRow();
                summaryRow[0] = pair.Key;
                summaryRow[1] = pair.Value.Count;
                // The values shown are those of the group's first row in the list, which after
                // buildResults is the row written first.
                DataRow first = pair.Value[0];
                for (int c = FirstDataFieldIndex; c < firstScoreFieldIndex; c++)
                {
                    // Summary columns 0 and 1 are the group and the count, so result column c maps
                    // to 2 + c - FirstDataFieldIndex.
                    summaryRow[2 + c - FirstDataFieldIndex] = first[c];
                }
                summaryTable.Rows.Add(summaryRow);
            }
        }

        public List<DataRow> GetResultsForGroup(int group)
        {
            List<DataRow> rows;
            if (!resultsByGroupList.TryGetValue(group, out rows))
            {
                // An unknown group gets a new empty list that is not stored, so changing it does
                // not touch the index.
                rows = new List<DataRow>();
            }
            return rows;
        }

        public static DataRow GetGroupsMasterRow(List<DataRow> groupRows)
        {
            foreach (DataRow row in groupRows)
            {
                // Detached rows, already taken out of the table, are passed over.
                if (row.RowState != DataRowState.Detached && (bool)row[(int)ReservedColumns.Master])
                {
                    return row;
                }
            }
            return null;
        }

        public bool IsResultColDataOrTransfer(int colIndex)
        {
            // Example: with 10 reserved columns, 3 data columns, 6 score columns and 2 transfer
            // columns, indexes 10 to 12 and 19 to 20 count.
            return (colIndex >= FirstDataFieldIndex && colIndex < firstScoreFieldIndex)
                || (colIndex >= firstTransferFieldIndex && colIndex < firstTransferFieldIndex + TransferColumnCount);
        }

        public bool IsResultColumnSoundeEx(int colIndex)
        {
            DataColumnInfo info = dataColumnInfos.GetDataColumnInfoFromResultTableIndex(colIndex);
            // Columns that are not data columns have no info and give false.
            return info != null && info.InputColumn.Algo == Field.AlgoTypes.SoundEx;
        }

        /// <summary>
        /// Groups whose rows come from more than one data source.
        /// </summary>
        public Dictionary<int, bool> GetGroupsWithMultipleDatasets()
        {
            Dictionary<int, bool> result = new Dictionary<int, bool>();
            foreach (KeyValuePair<int, List<DataRow>> pair in resultsByGroupList)
            {
                HashSet<int> sources = new HashSet<int>();
                foreach (DataRow row in pair.Value)
                {
                    if (row.RowState != DataRowState.Detached)
                    {
                        sources.Add((int)row[(int)ReservedColumns.SourceId]);
                    }
                }
                // Only groups with two or more sources get an entry; a missing key means a single
                // source.
                if (sources.Count > 1)
                {
                    result.Add(pair.Key, true);
                }
            }
            return result;
        }

        /// <summary>
        /// The input rows the project's export filter keeps, with the merged values of their
        /// result rows.
        /// </summary>
        public MatchObjectTable GetFilteredInputRows()
        {
            // The copy has the same match and transfer columns as InputTable, rebuilt from the
            // reader's fields.
            MatchObjectTable filtered = new MatchObjectTable(this, inputTable.TotalRowCount);
            Fields fields = iReader.Fields;
            foreach (Field field in fields.SelectedFields)
            {
                MatchObjectColumn column = new MatchObjectColumn(filtered, field);
                filtered.Columns.Add(column);
                column.ColumIndex = filtered.Columns.Count - 1;
                filtered.ValuesVariableTable.AddField(column.ColumnName);
            }
            foreach (string name in inputTable.NonSelectedFieldNames)
            {
                filtered.NonSelectedFieldNames.Add(name);
                filtered.TransferValuesVariableTable.AddField(name);
            }

            OnRowFilteringDelegate onRowFiltering = null;
            DataMatch.Project project = iReader as DataMatch.Project;
            if (project != null && project.FinalExportSettings != null)
            {
                // Only a DataMatch.Project supplies a filter. Any other reader, or a project
                // without FinalExportSettings, keeps every row.
                onRowFiltering = project.FinalExportSettings.OnRowFiltering;
            }

            int currentPercent = 0;
            int rowsCount = inputTable.Rows.Count;
            for (int i = 0; i < rowsCount; i++)
            {
                currentPercent = reportPercent(OnFilterPercentCompleted, i, rowsCount, currentPercent);
                CachedMatchObjectRow row = inputTable.Rows[i];
                if (onRowFiltering == null || onRowFiltering(row))
                {
                    CachedMatchObjectRow filteredRow = new CachedMatchObjectRow(filtered);
                    // Kept rows are numbered again from 0 in the copy; Assign gets both the old
                    // and the new index.
                    filteredRow.RowIndex = filtered.Rows.Count;
                    filteredRow.Assign(row, row.RowIndex, filteredRow.RowIndex, true);
                    filtered.AddRow(filteredRow);
                }
            }
            if (OnFilterPercentCompleted != null)
            {
                OnFilterPercentCompleted(this, 100);
            }
            return filtered;
        }

        #endregion

        #region Editing the results

        public void AddOrRemoveCommentsFromResultTable(bool addComments)
        {
            const string commentColumn = " Comment ";
            // Adding or removing twice changes nothing more, because the column's presence is
            // checked first.
            if (addComments && !resultTable.Columns.Contains(commentColumn))
            {
                resultTable.Columns.Add(commentColumn, typeof(string));
            }
            else if (!addComments && resultTable.Columns.Contains(commentColumn))
            {
                resultTable.Columns.Remove(commentColumn);
            }
        }

        /// <summary>
        /// Takes a row out of its group; a group left with a single row is dissolved.
        /// </summary>
        public void RemoveRowFromDuplicates(DataRow dataRow)
        {
            int groupId = (int)dataRow[(int)ReservedColumns.Group];
            List<DataRow> groupRows = GetResultsForGroup(groupId);
            removeResultRow(groupRows, dataRow);
            // A group left with one row is no longer a duplicate group, so that row goes too.
            // Example: removing one of two rows empties the group, which then leaves
            // ResultsByGroupList; removing one of three leaves two.
            if (groupRows.Count == 1)
            {
                removeResultRow(groupRows, groupRows[0]);
            }
            if (groupRows.Count == 0)
            {
                resultsByGroupList.Remove(groupId);
            }
            else if (GetGroupsMasterRow(groupRows) == null)
            {
                // If the removed row was the master, the first remaining row takes over.
                groupRows[0][(int)ReservedColumns.Master] = true;
            }
            // The summary is rebuilt so its counts and shown values follow the edit.
            createSummaryTable();
        }

        private void removeResultRow(List<DataRow> groupRows, DataRow dataRow)
        {
            groupRows.Remove(dataRow);
            CachedMatchObjectRow matchObjectRow;
            if (correspondingRows.TryGetValue(dataRow, out matchObjectRow))
            {
                // The input row's link is cleared only when it still points at this result row.
                if (matchObjectRow.CorrespondingResultTableRow == dataRow)
                {
                    matchObjectRow.CorrespondingResultTableRow = null;
                }
                correspondingRows.Remove(dataRow);
            }
            // Rows.Remove detaches the row instead of marking it deleted, so
            // UndoResultTableChanges does not bring it back.
            resultTable.Rows.Remove(dataRow);
        }

        /// <summary>
        /// Restores the values the result table had after matching.
        /// </summary>
        public void UndoResultTableChanges()
        {
            resultTable.RejectChanges();
            // The change log describes values that RejectChanges has just undone, so it is cleared
            // along with them.
            resultsChangeLog.Clear();
        }

        /// <summary>
        /// Selects every row of every group except its master.
        /// </summary>
        public void SelectAllExceptMaster()
        {
            foreach (KeyValuePair<int, List<DataRow>> pair in resultsByGroupList)
            {
                foreach (DataRow row in pair.Value)
                {
                    if (row.RowState != DataRowState.Detached)
                    {
                        row[(int)ReservedColumns.Selected] = !(bool)row[(int)ReservedColumns.Master];
                    }
                }
            }
        }

        public void Merge(bool masterRecordOnly, bool addComments, bool addFieldNamesToComment, bool overwriteWithMasterValues, bool useSameRulesAsOverwrite)
        {
            // The comment column is added or dropped before the merge, so the merge finds the
            // table in the shape addComments asks for.
            AddOrRemoveCommentsFromResultTable(addComments);
            masterRecordAssignment.Merge(resultsByGroupList, masterRecordOnly, this, addComments, addFieldNamesToComment, overwriteWithMasterValues, useSameRulesAsOverwrite);
        }

        public void OverwriteMasterFromFirstSelectedRow(string fieldName)
        {
            masterRecordAssignment.OverwriteMasterFromFirstSelectedRow(resultsByGroupList, fieldName);
        }

        #endregion

        public void Dispose()
        {
            // Each table is set to null after disposal, so a second Dispose skips it.
            if (inputTable != null)
            {
                inputTable.Dispose();
                inputTable = null;
            }
            if (resultTable != null)
            {
                resultTable.Dispose();
                resultTable = null;
            }
            if (summaryTable != null)
            {
                summaryTable.Dispose();
                summaryTable = null;
            }
            if (indexPath != null && Directory.Exists(indexPath))
            {
                try
                {
                    // Deletes the folder with its contents. An IOException, such as one from a
                    // file still open, is swallowed, so Dispose still returns normally.
                    Directory.Delete(indexPath, true);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}

/*
 * Post-processes candidate groups and maps their rows onto result table rows. RematchGroups runs a
 * fixed sequence, and only when OnAddRematchedRow is assigned. It drops empty groups, builds each
 * group's candidate list and indexes every row to all groups it appears in. Unless
 * indexer.Taxonomy is set, it merges groups through each row's AllGroupsWhereRowBelongs and drops
 * the groups emptied by merging. It then rebuilds and sorts the lists and walks the groups in
 * order, assigning consecutive ResultTable rows. The walk records, for each distinct row, the
 * table index where it counts as non-duplicate, and IsRowDuplicateInCallerTable checks against
 * that record.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace cymetix.FuzzyDups
{
    public class ResultsProcessor
    {
        /// <summary>
        /// The order of this list decides which ResultTable row each group member is assigned in
        /// returnResultsToTheCaller.
        /// </summary>
        private List<GroupOfMatchCandidates> listOfGroupCandidates = new List<GroupOfMatchCandidates>();
        private ResultIndexer indexer;
        /// <summary>
        /// Running index into indexer.ResultTable.Rows. It is reset at the start of each walk and
        /// advanced once per visited row, top rows included.
        /// </summary>
        private int callerRecordCounter = 0;

        public delegate void OnAddRematchedRowDelegate(int groupID, 
                RowScore rowScore, CachedMatchObjectRow matchObjectRow, 
                int matchedRecordNo, bool toPermute);
        public OnAddRematchedRowDelegate OnAddRematchedRow;

        public ResultIndexer.PercentCompletedDelegate OnProgressChanged;
        
        /// <summary>
        /// Every group each row appears in, either as top row or as member. It is filled by
        /// determineRowsInGroups and is not cleared between runs; ContainsGroup prevents the same
        /// group from being added twice.
        /// </summary>
        public Dictionary<CachedMatchObjectRow, AllGroupsWhereRowBelongs> rowsInGroups = 
            new Dictionary<CachedMatchObjectRow, AllGroupsWhereRowBelongs>();
        /// <summary>
        /// Maps each row to the one ResultTable index where it is treated as the original. Any
        /// other index for that row is a duplicate.
        /// </summary>
        private Dictionary<CachedMatchObjectRow, int> nonDuplicateRecordsInCallerTable = 
            new Dictionary<CachedMatchObjectRow, int>();

        public ResultsProcessor(ResultIndexer indexer)
        {
            this.indexer = indexer;
        }
        public List<GroupOfMatchCandidates> ListOfGroupCandidates
        {
            get { return listOfGroupCandidates; }
            set { listOfGroupCandidates = value; }
        }
        /// <summary>
        /// Build comes before determineRowsInGroups because members are read through the int
        /// indexer, which reads the built list. Without it, each group would contribute only its
        /// top row. The second removeEmptyGroups removes groups that JoinGroups cleared. Lists are
        /// then rebuilt because merging changed the dictionaries.
        /// </summary>
        public void RematchGroups()
        {
            if (OnAddRematchedRow != null)
            {
                removeEmptyGroups();
                buildAllGroups();
                determineRowsInGroups();
                if (!indexer.Taxonomy)
                {
                    joinGroups(indexer);
                    removeEmptyGroups();
                }
                buildAndSortAllGroups();
                returnResultsToTheCaller();
            }
        }

        /// <summary>
        /// Sums the merges done for every row and returns the total, which RematchGroups does not
        /// use. Progress reports the current step, then advances by PercentCompleteStep, at most
        /// once per row. For example, with 200 rows and a step of 1, the row at position 2 gives
        /// 2*100/200 = 1 &gt; 0, so it reports 0 and the next target becomes 1.
        /// </summary>
        private int joinGroups(ResultIndexer indexer)
        {
            int counter = 0;
            int currentPercent = 0;
            int percentCounter = 0;
            foreach (KeyValuePair<CachedMatchObjectRow, AllGroupsWhereRowBelongs> kvp in rowsInGroups)
            {
                if (OnProgressChanged != null)
                {
                    if ((percentCounter * 100) / rowsInGroups.Count > currentPercent)
                    {
                        OnProgressChanged(null, currentPercent);
                        currentPercent += ResultIndexer.PercentCompleteStep;
                    }
                    percentCounter++;
                }
                AllGroupsWhereRowBelongs value = kvp.Value;
                counter += value.JoinGroups(indexer);
            }
            return counter;
        }

        /// <summary>
        /// For each row, keeps it only in its own group and its highest scoring group, as decided
        /// by AllGroupsWhereRowBelongs.
        /// </summary>
        private void removeRowsWithLowerScores()
        {
            foreach (KeyValuePair<CachedMatchObjectRow, AllGroupsWhereRowBelongs> kvp in rowsInGroups)
            {
                CachedMatchObjectRow cachedMatchObjectRow = kvp.Key;
                AllGroupsWhereRowBelongs value = kvp.Value;
                value.RemoveRowsWithLowerScores(cachedMatchObjectRow);
            }
        }

        /// <summary>
        /// Creates the row's entry on first sight. It passes the row itself to
        /// AllGroupsWhereRowBelongs so that Add can recognise the group the row leads.
        /// </summary>
        private void addRowToGroups(CachedMatchObjectRow matchObjectRow, 
            GroupOfMatchCandidates groupOfMatchCandidates)
        {
            AllGroupsWhereRowBelongs allGroupsWhereRowBelongs;
            if (rowsInGroups.TryGetValue(matchObjectRow, out allGroupsWhereRowBelongs))
            {
                if (!allGroupsWhereRowBelongs.ContainsGroup(groupOfMatchCandidates))
                {
                    allGroupsWhereRowBelongs.Add(groupOfMatchCandidates);
                }
            }
            else
            {
                allGroupsWhereRowBelongs = new AllGroupsWhereRowBelongs(matchObjectRow);
                allGroupsWhereRowBelongs.Add(groupOfMatchCandidates);
                rowsInGroups.Add(matchObjectRow, allGroupsWhereRowBelongs);
            }
        }

        /// <summary>
        /// Relies on the candidate lists built by buildAllGroups, because members are read with the
        /// int indexer.
        /// </summary>
        private void determineRowsInGroups()
        {
            int currentPercent = 0;
            for (int i = 0; i < ListOfGroupCandidates.Count; i++)
            {
                if (OnProgressChanged != null)
                {
                    // Integer percentage: with 50 groups, i = 1 gives 2 > 0, so it reports 0 and
                    // moves the target up one step.
                    if (((i * 100) / ListOfGroupCandidates.Count) > currentPercent)
                    {
                        OnProgressChanged(null, currentPercent);
                        currentPercent += ResultIndexer.PercentCompleteStep;
                    }
                }
                GroupOfMatchCandidates groupOfMatchCandidates = ListOfGroupCandidates[i];
                addRowToGroups(groupOfMatchCandidates.TopCandidateRow, groupOfMatchCandidates);
                for (int j = 0; j < groupOfMatchCandidates.Count; j++)
                {
                    MatchCandidate matchCandidate = groupOfMatchCandidates[j];
                    addRowToGroups(matchCandidate.MatchObjectRow, groupOfMatchCandidates);
                }
            }
            if (OnProgressChanged != null)
            {
                OnProgressChanged(null, 100);
            }
        }

        /// <summary>
        /// Assumes ResultTable rows are laid out group by group, with the top row first and then
        /// members in sorted order. Each visited position consumes one table row, so the table
        /// needs at least that many rows, otherwise Rows[index] throws IndexOutOfRangeException.
        /// </summary>
        private void returnResultsToTheCaller()
        {
            int currentPercent = 0;
            callerRecordCounter = 0;
            nonDuplicateRecordsInCallerTable.Clear();
            for (int i = 0; i < ListOfGroupCandidates.Count; i++ )
            {
                if (OnProgressChanged != null)
                {
                    if (((i * 100) / ListOfGroupCandidates.Count) > currentPercent)
                    {
                        OnProgressChanged(null, currentPercent);
                        currentPercent += ResultIndexer.PercentCompleteStep;
                    }
                }
                GroupOfMatchCandidates groupOfMatchCandidates = ListOfGroupCandidates[i];
                CachedMatchObjectRow cachedMatchObjectRow = groupOfMatchCandidates.TopCandidateRow;
                addNonDuplicateRecordsInCallerTable(cachedMatchObjectRow, true);
                for (int j = 0; j < groupOfMatchCandidates.Count; j++)
                {
                    cachedMatchObjectRow = groupOfMatchCandidates[j].MatchObjectRow;
                    addNonDuplicateRecordsInCallerTable(cachedMatchObjectRow, false);
                }
            }
            if (OnProgressChanged != null)
            {
                OnProgressChanged(null, 100);
            }
        }

        /// <summary>
        /// The first occurrence of a row claims the current index. A later occurrence as top row
        /// overrides it, so a row that leads a group ends up anchored at its top-row position.
        /// Example: row R appears as a member at index 3 and then as top of a group at index 5. Its
        /// entry becomes 5 and its CorrespondingResultTableRow is row 5, so index 3 counts as a
        /// duplicate.
        /// </summary>
        private void addNonDuplicateRecordsInCallerTable(
            CachedMatchObjectRow matchObjectRow, bool isTopRow)
        {
            int index;
            DataRow dataRow = indexer.ResultTable.Rows[callerRecordCounter];
            if (nonDuplicateRecordsInCallerTable.TryGetValue(matchObjectRow, out index))
            {
                if (isTopRow)
                {
                    nonDuplicateRecordsInCallerTable[matchObjectRow] = callerRecordCounter;
                    matchObjectRow.CorrespondingResultTableRow = dataRow;
                }
            }
            else
            {
                nonDuplicateRecordsInCallerTable.Add(matchObjectRow, callerRecordCounter);
                matchObjectRow.CorrespondingResultTableRow = dataRow;
            }
            callerRecordCounter++;
        }

        /// <summary>
        /// Returns false for rows that were never recorded, and true only when rowIndex differs
        /// from the recorded index.
        /// </summary>
        public bool IsRowDuplicateInCallerTable(CachedMatchObjectRow matchObjectRow, int rowIndex)
        {
            bool result = false;
            int index = -1;
            if (nonDuplicateRecordsInCallerTable.TryGetValue(
                    matchObjectRow, out index))
            {
                result = (rowIndex != index);
            }
            return result;
        }

        private void removeEmptyGroups()
        {
            int currentPercent = 0;
            // Walks backwards so that RemoveAt does not shift indices that are still to be
            // visited.
            for (int i = ListOfGroupCandidates.Count - 1; i >= 0; i--)
            {
                if (OnProgressChanged != null)
                {
                    if (((i * 100) / ListOfGroupCandidates.Count) > currentPercent)
                    {
                        OnProgressChanged(null, currentPercent);
                        currentPercent += ResultIndexer.PercentCompleteStep;
                    }
                }
                if (ListOfGroupCandidates[i].Empty)
                {
                    ListOfGroupCandidates.RemoveAt(i);
                }
            }
            if (OnProgressChanged != null)
            {
                OnProgressChanged(null, 100);
            }
        }

        private void buildAllGroups()
        {
            int currentPercent = 0;
            for (int i = 0; i < ListOfGroupCandidates.Count; i++)
            {
                if (OnProgressChanged != null)
                {
                    if (((i * 100) / ListOfGroupCandidates.Count) > currentPercent)
                    {
                        OnProgressChanged(null, currentPercent);
                        currentPercent += ResultIndexer.PercentCompleteStep;
                    }
                }
                ListOfGroupCandidates[i].BuildAndSortList();
            }
            if (OnProgressChanged != null)
            {
                OnProgressChanged(null, 100);
            }
        }
        
        /// <summary>
        /// Sorting puts the highest scoring members right after each top row when
        /// returnResultsToTheCaller walks the groups.
        /// </summary>
        private void buildAndSortAllGroups()
        {
            buildAllGroups();
            for (int i = 0; i < ListOfGroupCandidates.Count; i++)
            {
                ListOfGroupCandidates[i].Sort();                
            }
        }
    }
}

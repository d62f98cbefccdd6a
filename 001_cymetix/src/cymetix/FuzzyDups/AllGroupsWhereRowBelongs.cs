/*
 * Tracks every candidate group that one row appears in, and which of those groups that row leads
 * as top candidate. A group counts as the row's own when its TopCandidateRow is the same object as
 * the row passed to the constructor. RemoveRowsWithLowerScores keeps the row only in its own group
 * and in the group where it scores highest. JoinGroups pulls other groups into the row's own group
 * when every member of the other group scores at least indexer.FuzzyLevel against that group's top
 * row. Groups are dictionary keys compared by reference, since GroupOfMatchCandidates does not
 * override Equals or GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace cymetix.FuzzyDups
{
    public class AllGroupsWhereRowBelongs
    {
        /// <summary>
        /// The row this instance is built for. Add compares each group's TopCandidateRow against it
        /// by reference to find the row's own group.
        /// </summary>
        private CachedMatchObjectRow topCandidateRow;
        /// <summary>
        /// Group led by topCandidateRow. It stays null until such a group is added, and JoinGroups
        /// does nothing while it is null.
        /// </summary>
        private GroupOfMatchCandidates groupWithTopRow;
        /// <summary>
        /// Set of groups containing the row. Only the keys are read. Dictionary.Add throws on a
        /// duplicate key, so callers check ContainsGroup before calling Add.
        /// </summary>
        private Dictionary<GroupOfMatchCandidates, bool> groupsDictionary =
            new Dictionary<GroupOfMatchCandidates, bool>();
        public AllGroupsWhereRowBelongs(CachedMatchObjectRow topCandidateRow)
        {
            this.topCandidateRow = topCandidateRow;
        }

        public GroupOfMatchCandidates GroupWithTopRow
        {
            get { return groupWithTopRow; }
            set { groupWithTopRow = value; }
        }

        /// <summary>
        /// Finds the group where this row scores highest, then removes the row from every other
        /// group except the group with the top row, and drops those groups from this set. Example:
        /// the row scores 0.7 in A and 0.9 in B, and T is its own group. The row is removed from A
        /// and A is dropped, while B and T stay. If no group scores above zero, nothing changes.
        /// </summary>
        public void RemoveRowsWithLowerScores(CachedMatchObjectRow matchObjectRow)
        {
            GroupOfMatchCandidates groupWithMaxScore = 
                GetGroupWithMaxScoreForRow(matchObjectRow);
            List<GroupOfMatchCandidates> groupsToRemove =
                new List<GroupOfMatchCandidates>();
            if (groupWithMaxScore != null)
            {
                foreach (KeyValuePair<GroupOfMatchCandidates, bool> kvp in groupsDictionary)
                {
                    GroupOfMatchCandidates groupOfMatchCandidates = kvp.Key;
                    if (!Object.ReferenceEquals(groupOfMatchCandidates, GroupWithTopRow)
                        && !Object.ReferenceEquals(groupOfMatchCandidates, groupWithMaxScore))
                    {
                        // we don't want to remove the top row out from the 
                        // group with the top row
                        groupOfMatchCandidates.Remove(matchObjectRow);
                        // remove the row from the group since it was connected
                        // to multiple rows with the same ID (taxonomy group ID)
                        // and it should be part of the one with max score only
                        // however, remove the group which we be empty at the end
                        // of the day
                        groupsToRemove.Add(groupOfMatchCandidates);
                    }
                }
                // the groups cannot be removed while iterating the dictionary,
                // hence they are removed here
                for (int i = 0; i < groupsToRemove.Count; i++)
                {
                    // Deferred until here because removing keys while enumerating a Dictionary
                    // invalidates the enumerator.
                    groupsDictionary.Remove(groupsToRemove[i]);
                }

                // Keeps GroupWithTopRow pointing only at a group that is still in the set.
                if (!ContainsGroup(GroupWithTopRow))
                {
                    GroupWithTopRow = null;
                }
            }
        }        

        /// <summary>
        /// Scans with a floor of 0, so a group wins only with a strictly positive total. Groups
        /// that do not hold the row never win, and that includes the group the row leads, because
        /// GroupOfMatchCandidates.Add skips the top row. On a tie, the group enumerated first is
        /// kept. Returns null when nothing qualifies.
        /// </summary>
        public GroupOfMatchCandidates GetGroupWithMaxScoreForRow(
            CachedMatchObjectRow matchObjectRow)
        {
            GroupOfMatchCandidates result = null;
            float maxTotalScore = 0;
            foreach (KeyValuePair<GroupOfMatchCandidates, bool> kvp in groupsDictionary)
            {
                GroupOfMatchCandidates groupOfMatchCandidates = kvp.Key;
                RowScore rowScore = groupOfMatchCandidates[matchObjectRow];
                if (rowScore != null)
                {
                    float totalScore = rowScore.GetTotalScore();
                    if (totalScore > maxTotalScore)
                    {
                        maxTotalScore = totalScore;
                        result = groupOfMatchCandidates;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The null check is needed because Dictionary.TryGetValue throws on a null key.
        /// </summary>
        public bool ContainsGroup(GroupOfMatchCandidates groupOfMatchCandidates)
        {
            bool value;
            return ((groupOfMatchCandidates != null) && groupsDictionary.TryGetValue(groupOfMatchCandidates, out value));
        }

        /// <summary>
        /// Registers the group, and also records it as GroupWithTopRow when the row is that group's
        /// top candidate. A group added twice throws.
        /// </summary>
        public void Add(GroupOfMatchCandidates groupOfMatchCandidates)
        {
            groupsDictionary.Add(groupOfMatchCandidates, true);
            if (Object.ReferenceEquals(groupOfMatchCandidates.TopCandidateRow, topCandidateRow))
            {
                GroupWithTopRow = groupOfMatchCandidates;
            }
        }
        /// <summary>
        /// All or nothing: if any member of the other group scores below FuzzyLevel against the top
        /// row, nothing moves. Otherwise each member is re-added with a freshly computed score,
        /// where Add keeps the higher of two scores and skips the top row. The other group is then
        /// cleared, which nulls its TopCandidateRow and makes it Empty.
        /// </summary>
        private bool joinGroupwithTopRowGroup(GroupOfMatchCandidates groupOfMatchCandidates, ResultIndexer indexer)
        {
            bool result = false;
            // The caller guarantees that GroupWithTopRow is non-null here. This local hides the
            // field of the same name.
            CachedMatchObjectRow topCandidateRow = GroupWithTopRow.TopCandidateRow;
            if (topCandidateRow != null)
            {
                result = true;
                foreach (KeyValuePair<CachedMatchObjectRow, RowScore> kvp in groupOfMatchCandidates.rowScoreDictionary)
                {
                    CachedMatchObjectRow cachedMatchObjectRow = kvp.Key;
                    if (RowsMatcher.GetRowScore(topCandidateRow, cachedMatchObjectRow, indexer).GetTotalScore() < indexer.FuzzyLevel)
                    {
                        result = false;
                        break;
                    }
                }
                
                if (result)
                {
                    foreach (KeyValuePair<CachedMatchObjectRow, RowScore> kvp in groupOfMatchCandidates.rowScoreDictionary)
                    {
                        CachedMatchObjectRow cachedMatchObjectRow = kvp.Key;
                        RowScore rowScore = RowsMatcher.GetRowScore(topCandidateRow, cachedMatchObjectRow, indexer);
                        groupWithTopRow.Add(cachedMatchObjectRow, rowScore);
                    }
                    groupOfMatchCandidates.Clear();
                }
            }

            return result;
        }
        /// <summary>
        /// Returns how many groups were merged into the row's own group. Merged groups leave this
        /// set only after the loop. They stay empty in other rows' sets and in ResultsProcessor's
        /// list until removeEmptyGroups runs.
        /// </summary>
        public int JoinGroups(ResultIndexer indexer)
        {
            int counter = 0;
            List<GroupOfMatchCandidates> groupsToRemove = new List<GroupOfMatchCandidates>();
            
            if (GroupWithTopRow != null)
            {
                foreach (KeyValuePair<GroupOfMatchCandidates, bool> kvp in groupsDictionary)
                {
                    GroupOfMatchCandidates groupOfMatchCandidates = kvp.Key;
                    if (!Object.ReferenceEquals(groupOfMatchCandidates, GroupWithTopRow))
                    {
                        if (joinGroupwithTopRowGroup(groupOfMatchCandidates, indexer))
                        {
                            counter++;
                            groupsToRemove.Add(groupOfMatchCandidates);
                        }
                    }
                }
                for (int i = 0; i < groupsToRemove.Count; i++)
                {
                    GroupOfMatchCandidates value = groupsToRemove[i];
                    groupsDictionary.Remove(value);
                }
            }
            return counter;
        }    
    }
}

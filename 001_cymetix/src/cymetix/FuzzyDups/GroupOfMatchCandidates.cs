/*
 * Holds the rows that matched one top candidate row, each with its RowScore. Rows enter
 * rowScoreDictionary through Add, which excludes the top row itself and keeps the best score per
 * row. BuildAndSortList copies the entries into a MatchCandidate list, and Sort orders that list
 * by descending total score. The int indexer reads the list, so it reflects the dictionary only as
 * of the last BuildAndSortList, while Count always reflects the dictionary.
 */
using System;
using System.Collections.Generic;

namespace cymetix.FuzzyDups
{
    public class GroupOfMatchCandidates
    {
        private CrossColumns permutedCrossColumnsList;
        private CachedMatchObjectRow topCandidateRow;
        private List<MatchCandidate> matchCandidateList = new List<MatchCandidate>();
        /// <summary>
        /// Public so that AllGroupsWhereRowBelongs can enumerate the members directly when joining
        /// groups.
        /// </summary>
        public Dictionary<CachedMatchObjectRow, RowScore> rowScoreDictionary =
            new Dictionary<CachedMatchObjectRow, RowScore>();
        public GroupOfMatchCandidates(CachedMatchObjectRow topCandidate, CrossColumns permutedCrossColumnsList)
        {
            TopCandidateRow = topCandidate;
            this.permutedCrossColumnsList = permutedCrossColumnsList;
        }

        /// <summary>
        /// Returns null for an out-of-range index instead of throwing. It reads the list built by
        /// BuildAndSortList, not the dictionary.
        /// </summary>
        public MatchCandidate this[int index]
        {
            get
            {
                MatchCandidate matchCandidate = null;
                if (index >= 0 && index < matchCandidateList.Count)
                {
                    matchCandidate = matchCandidateList[index];
                }
                return matchCandidate;
            }
        }

        /// <summary>
        /// Returns null when the row is not a member; the top row is never a member.
        /// </summary>
        public RowScore this[CachedMatchObjectRow matchObjectRow]
        {
            get
            {
                RowScore rowScore = null;                
                if (rowScoreDictionary.TryGetValue(matchObjectRow, out rowScore))
                {
                    rowScore = rowScoreDictionary[matchObjectRow];
                }
                return rowScore;
            }
        }

        public CrossColumns PermutedCrossColumnsList
        {
            get { return permutedCrossColumnsList; }
        }
        /// <summary>
        /// Counts dictionary entries, which can differ from the list length if the group changed
        /// after the last BuildAndSortList.
        /// </summary>
        public int Count
        {
            get { return rowScoreDictionary.Count; }
        }
        public CachedMatchObjectRow TopCandidateRow
        {
            get { return topCandidateRow; }
            set { topCandidateRow = value; }
        }
        public bool Empty
        {
            get {  return rowScoreDictionary.Count == 0; }
        }
        /// <summary>
        /// The top row is ignored. An existing row's score is replaced only by a strictly higher
        /// total: with 0.8 stored, a new 0.9 replaces it but a new 0.8 does not.
        /// </summary>
        public void Add(CachedMatchObjectRow matchObjectRow, RowScore rowScore)
        {
            if (!Object.ReferenceEquals(matchObjectRow, TopCandidateRow))
            {
                RowScore value;
                if (rowScoreDictionary.TryGetValue(matchObjectRow, out value))
                {
                    // We started with a candidate such that it is in its own group.
                    // It has found another candidate that also scores a high score with
                    // its candidate. So, the two groups should be considered as 
                    // one group
                    if (rowScore.GetTotalScore() > value.GetTotalScore())
                    {
                        rowScoreDictionary[matchObjectRow] = rowScore;
                    }
                }
                else
                {
                    rowScoreDictionary.Add(matchObjectRow, rowScore);
                }
            }
        }

        /// <summary>
        /// Afterwards Empty is true and TopCandidateRow is null. The candidate list is left as it
        /// was.
        /// </summary>
        public void Clear()
        {
            rowScoreDictionary.Clear();
            TopCandidateRow = null;
        }


        public void Remove(CachedMatchObjectRow matchObjectRow)
        {
            rowScoreDictionary.Remove(matchObjectRow);
        }

        /// <summary>
        /// Rebuilds the list in dictionary enumeration order. Ordering happens only in Sort.
        /// </summary>
        public void BuildAndSortList()
        {
            matchCandidateList.Clear();
            foreach (KeyValuePair<CachedMatchObjectRow, RowScore> kvp in rowScoreDictionary)
            {
                matchCandidateList.Add(
                    new MatchCandidate(this, kvp.Key, kvp.Value));
            }
        }
        public void Sort()
        {
            matchCandidateList.Sort(compareMatchCandidates);
        }
        /// <summary>
        /// Orders by descending total, so with totals 0.9 and 0.7 the 0.9 candidate comes first.
        /// Equal totals compare as 0, and List.Sort is unstable, so equal candidates may end up in
        /// any order.
        /// </summary>
        private static int compareMatchCandidates(MatchCandidate a, MatchCandidate b)
        {
            if (Object.ReferenceEquals(a, b))
            {
                return 0;
            }
            int result = 0;
            float ratioThreshold1 = a.RowScore.GetTotalScore();
            float ratioThreshold2 = b.RowScore.GetTotalScore();
            if (ratioThreshold1 > ratioThreshold2)
            {
                // The first one was higher 
                result = -1;
            }
            if (ratioThreshold1 < ratioThreshold2)
            {
                // the second one is higher
                result = 1;
            }
            if (ratioThreshold1 == ratioThreshold2)
            {
                // equal
                result = 0;
            }
            return result;
        }
    }
}

/*
 * Keeps every match column added to it in insertion order and also splits the columns into an
 * exact list and a fuzzy list by each column's ExactMatch flag. The one-argument indexer and Count
 * cover all columns. The two-argument indexer, CountExact and CountFuzzy cover one sub-list only.
 */
using System.Collections.Generic;

namespace cymetix.FuzzyDups
{
    public class CrossColumns
    {
        private List<MatchObjectColumn> internalMatchObjectColumnList =
                                 new List<MatchObjectColumn>();
        private List<MatchObjectColumn> internalFuzzyMatchObjectColumnList =
                                 new List<MatchObjectColumn>();
        private List<MatchObjectColumn> internalExactMatchObjectColumnList =
                                 new List<MatchObjectColumn>();

        public MatchObjectColumn this[int index]
        {
            get { return internalMatchObjectColumnList[index]; }
        }

        /// <summary>
        /// The index counts within the chosen sub-list, so [0, true] is the first exact column and
        /// is not necessarily the column at [0].
        /// </summary>
        public MatchObjectColumn this[int index, bool exact]
        {
            get
            {
                if (exact)
                {
                    return internalExactMatchObjectColumnList[index];
                }

                return internalFuzzyMatchObjectColumnList[index];
            }
        }

        public int Count => internalMatchObjectColumnList.Count;

        public int CountExact => internalExactMatchObjectColumnList.Count;

        public int CountFuzzy => internalFuzzyMatchObjectColumnList.Count;

        /// <summary>
        /// Each column goes into the full list and into exactly one of the other two, so Count
        /// equals CountExact plus CountFuzzy.
        /// </summary>
        public void Add(MatchObjectColumn matchObjectColumn)
        {
            internalMatchObjectColumnList.Add(matchObjectColumn);
            if (matchObjectColumn.ExactMatch)
            {
                internalExactMatchObjectColumnList.Add(matchObjectColumn);
            }
            else
            {
                internalFuzzyMatchObjectColumnList.Add(matchObjectColumn);
            }
        }
    }
}

/*
 * A mutable record pairing a row with its RowScore and the group that produced it.
 * GroupOfMatchCandidates.BuildAndSortList creates one per member, and Sort orders them by score.
 */
namespace cymetix.FuzzyDups
{
    public class MatchCandidate
    {
        /// <summary>
        /// Back-reference, so that a candidate taken out of a list can still be traced to its
        /// group.
        /// </summary>
        private GroupOfMatchCandidates groupOfMatchCandidates;
        private CachedMatchObjectRow matchObjectRow;
        private RowScore rowScore;

        public MatchCandidate(GroupOfMatchCandidates groupOfMatchCandidates, CachedMatchObjectRow matchObjectRow, RowScore rowScore)
        {
            this.groupOfMatchCandidates = groupOfMatchCandidates;
            this.matchObjectRow = matchObjectRow;
            this.rowScore = rowScore;
        }
        public GroupOfMatchCandidates GroupOfMatchCandidates
        {
            get { return groupOfMatchCandidates; }
            set { groupOfMatchCandidates = value; }
        }
        public CachedMatchObjectRow MatchObjectRow
        {
            get { return matchObjectRow; }
            set { matchObjectRow = value; }
        }
        public RowScore RowScore
        {
            get { return rowScore; }
            set { rowScore = value; }
        }
    }
}

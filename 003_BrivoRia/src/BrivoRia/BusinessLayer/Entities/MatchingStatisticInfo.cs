/*
 * Holds counts of total, matched, badly matched and non-matched rows. They are filled either by
 * the four-argument constructor or through the setters after the empty one.
 */
namespace BrivoRia.BusinessLayer.Entities
{
    public class MatchingStatisticInfo
    {
        public MatchingStatisticInfo()
        {}

        /// <summary>
        /// The counts are stored as given and are not checked against TotalRows.
        /// </summary>
        public MatchingStatisticInfo(int totalRows, int matchedRows, int badMatchedRows, int nonMatchedRows) {
            TotalRows = totalRows;
            MatchedRows = matchedRows;
            BadMatchedRows = badMatchedRows;
            NonMatchedRows = nonMatchedRows;

        }

        public int TotalRows { get; set; }

        public int MatchedRows { get; set; }

        public int BadMatchedRows { get; set; }

        public int NonMatchedRows { get; set; }

    }
}

/*
 * Pairs a match column with the index of its column in the result table; both are fixed at
 * construction. Also declares ScoreTypes.
 */
namespace cymetix.FuzzyDups
{
    public class DataColumnInfo
    {
        public readonly int ResultTableIndex;
        public readonly MatchObjectColumn InputColumn;

        public DataColumnInfo(MatchObjectColumn inputColumn, int resultTableIndex)
        {
            InputColumn = inputColumn;
            ResultTableIndex = resultTableIndex;
        }

        public enum ScoreTypes
        {
            Total,
            MatchDefinitionTotal,
            SingleColumn
        }
    }
}


/*
 * Keeps every column value in a per-row array sized to the table's column count, with no range
 * check, so an index outside 0 to ColumnsCount-1 throws IndexOutOfRangeException.
 */
namespace cymetix.FuzzyDups
{
    public class InMemoryMatchObjectRow : MatchObjectRow
    {
        public InMemoryMatchObjectRow(MatchObjectTable table)
            : base(table)
        {
            internalValues = new object[ColumnsCount];
        }

        private object[] internalValues;

        public override object this[int index]
        {
            get
            {
                return internalValues[index];
            }
            set
            {
                internalValues[index] = value;
            }
        }

    }
}

/*
 * Holds one named counter that a column analyzer raises while it examines values.
 */
namespace cymetix.Data.Format
{
    public class AnalyzedValue
    {
        public readonly string Name;
        public readonly ColumnAnalyzer ColumnAnalyzer;
        /// <summary>
        /// Starts at zero, and the public setter lets callers change it freely.
        /// </summary>
        int count;
        public AnalyzedValue(ColumnAnalyzer columnAnalyzer, string name)
        {
            this.ColumnAnalyzer = columnAnalyzer;
            this.Name = name;
        }
        public int Count { get { return count; } set { count = value; } }
        public double Percentage { get { return 0; } }
    }
}

/*
 * Counts every value, and the blank ones, for any field that has no specialized analyzer.
 */
using System;

namespace cymetix.Data.Format
{
    public class OrdinaryFieldAnalyzer : ColumnAnalyzer
    {
        public readonly AnalyzedValue Total;
        public readonly AnalyzedValue Blank;

        public OrdinaryFieldAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer) : 
            base(field, analyzer, parentColumnAnalyzer)
        {
            Total = new AnalyzedValue(this, "Total");
            AnalyzedValues.Add(Total);

            Blank = new AnalyzedValue(this, "Blank");
            AnalyzedValues.Add(Blank);
        }

        public override void AnalyzeValue(object value)
        {
            base.AnalyzeValue(value);

            Total.Count++;

            // Blank covers null, DBNull and the empty string only; whitespace such as " " and
            // non-string values such as 0 count only toward Total. Top-level values arrive already
            // converted to strings, so null and DBNull come only from a parent analyzer.
            if (value != null)
            {
                if (value == DBNull.Value)
                {
                    Blank.Count++;
                }
                else if (value is string && string.IsNullOrEmpty((string) value))
                {
                    Blank.Count++;
                }
            }
            else
            {
                Blank.Count++;
            }
        }
    }
}

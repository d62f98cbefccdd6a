/*
 * Counts a column's values as blank or non-blank. The constructor registers two counters in
 * AnalyzedValues, and each AnalyzeValue call runs the base analysis first and then increments
 * exactly one of the two counters.
 */
using ProductMatch.Common;


namespace cymetix.Data.Format
{
	internal class SuffixAnalyzer : ColumnAnalyzer
	{
		public readonly AnalyzedValue Unknown;
		public readonly AnalyzedValue Extracted;

		public SuffixAnalyzer ( Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer )
			: base ( field, analyzer, parentColumnAnalyzer )
		{
			Unknown = new AnalyzedValue ( this, "Unknown" );
			AnalyzedValues.Add ( Unknown );
			Extracted = new AnalyzedValue ( this, "Extracted" );
			AnalyzedValues.Add ( Extracted );
		}


		public override void AnalyzeValue ( object value )
		{
			base.AnalyzeValue ( value );
			// Null and empty both count as Unknown, but whitespace-only text counts as Extracted.
			if ( string.IsNullOrEmpty( value == null ? "" : value.ToString() ) )
			{
				Unknown.Count++;
				return;
			}
			Extracted.Count++;
		}

	}

}

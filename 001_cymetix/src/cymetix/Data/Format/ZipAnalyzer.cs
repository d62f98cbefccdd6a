/*
 * Tallies statistics for a zip-code column during analysis. The constructor registers five
 * counters in AnalyzedValues. AnalyzeValue runs for the row at Analyzer.RowIndex: it compares the
 * field's formatted value with the trimmed raw input, classifies the value as blank, valid or
 * invalid, and credits the count of the row's country regex. Summarize runs after the rows and
 * turns those per-country counts into extra "<country> codes" entries.
 */
using System;
using System.Collections.Generic;
using ProductMatch.Common;
using cymetix.Data;
using cymetix.XtraGridHelper;


namespace cymetix.Data.Format
{
	internal class ZipAnalyzer : ColumnAnalyzer
	{
		public readonly AnalyzedValue CorrectLength;
		public readonly AnalyzedValue Extracted;
		public readonly AnalyzedValue Blank;
		public readonly AnalyzedValue Valid;
		public readonly AnalyzedValue Invalid;

		/// <summary>
		/// Supplies the formatted value, the country subfield and the regex list used by both
		/// AnalyzeValue and Summarize.
		/// </summary>
		private readonly ZipCodeField zipCodeField;

		public ZipAnalyzer ( Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer )
			: base ( field, analyzer, parentColumnAnalyzer )
		{
			zipCodeField = field as ZipCodeField;
			CorrectLength = new AnalyzedValue ( this, "Correct Length Zip" );
			AnalyzedValues.Add ( CorrectLength );
			Extracted = new AnalyzedValue ( this, "Zip Codes Extracted" );
			AnalyzedValues.Add ( Extracted );
			Blank = new AnalyzedValue ( this, "Blank Zip Codes" );
			AnalyzedValues.Add ( Blank );
			Valid = new AnalyzedValue ( this, "Valid" );
			AnalyzedValues.Add ( Valid );
			Invalid = new AnalyzedValue ( this, "Invalid" );
			AnalyzedValues.Add ( Invalid );
		}


		private bool isCorrectLength ( string zip )
		{
			return ! string.IsNullOrEmpty ( zip );
		}


		private bool isValid ( string zip )
		{
			return ! string.IsNullOrEmpty ( zip );
		}


		public override void AnalyzeValue ( object value )
		{
			base.AnalyzeValue ( value );
			string valueStr = value == null ? "" : value.ToString();
			object objDisplay = zipCodeField.FormatValue ( Analyzer.RowIndex );
			// The formatted value for the current row replaces the passed-in value, so every later
			// check sees the field's display output.
			valueStr = objDisplay != null && objDisplay != DBNull.Value ? objDisplay.ToString() : "";
			string gridName = zipCodeField.Name;
			object objZipInput = IContainer2CoordsMapperHelper.GetData ( Analyzer.InputData, Analyzer.RowIndex, gridName );
			string inputZip = "";
			if ( objZipInput != null && objZipInput != DBNull.Value )
			{
				inputZip = objZipInput.ToString().Trim();
			}
			// For example, a raw " 90210 " trims to "90210"; if the formatted value is also
			// "90210", no extraction is counted.
			if ( inputZip != valueStr )
			{
				Extracted.Count++;
			}
			// Blank rows stop here, so they never reach the length, valid or invalid counters.
			if ( string.IsNullOrEmpty ( valueStr ) )
			{
				Blank.Count++;
				return;
			}
			if ( isCorrectLength( valueStr ) )
			{
				CorrectLength.Count++;
			}
			if ( isValid( valueStr ) )
			{
				Valid.Count++;
				String countryValue = ( zipCodeField[zipCodeField.CountryIndex] as SubFormattedField ).Value.ToString();
				// Only the first regex whose CountryName equals the row's country subfield value
				// is credited.
				for ( int i = 0; i < zipCodeField.CountryRegexes.Count; i ++ )
				{
					CountryRegex cr = zipCodeField.CountryRegexes[i];
					if ( cr.CountryName == countryValue )
					{
						cr.Count++;
						break;
					}
				}
				return;
			}
			Invalid.Count++;
		}


		public override void Summarize()
		{
			base.Summarize();
			Dictionary<String, AnalyzedValue> newAnalyzedValues = new Dictionary<String, AnalyzedValue>();
			for (Int32 i = 0; i < zipCodeField.CountryRegexes.Count; i ++)
			{
				CountryRegex cr = zipCodeField.CountryRegexes[i];
				if ( cr.Count > 0 )
				{
					String countryName = cr.CountryName;
					AnalyzedValue av;
					// Several regexes may share a country name, so their counts are merged into
					// one entry per country.
					if ( newAnalyzedValues.ContainsKey ( countryName ) )
					{
						av = newAnalyzedValues[countryName];
					}
					else
					{
						av = new AnalyzedValue ( this, countryName + " codes" );
						newAnalyzedValues.Add ( countryName, av );
					}
					av.Count += cr.Count;
				}
			}
			foreach ( var kvp in newAnalyzedValues )
			{
				AnalyzedValues.Add ( kvp.Value );
			}
		}
	}
}

/*
 * Extracts a postal code from a row and records the country whose pattern matched in a "zip
 * country" sub-field. FormatValue tries the regexes in list order on the input column and retries
 * with a leading "0" when nothing matches. When the mapper is marked Special, it then scans the
 * row's other columns for the first value that matches. CountryRegex pairs one pattern with its
 * country name and returns the pattern's captured group.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace cymetix.Data.Format
{
	public class ZipCodeField : TypedFormatField
	{
        private List<CountryRegex> countryRegexes = new List<CountryRegex>();
        
		public readonly bool ExtractFromOtherFieldsIfNull;

		public readonly int CountryIndex;

        public List<CountryRegex> CountryRegexes
        {
            get { return countryRegexes; }
            set { countryRegexes = value; }
        }

		public ZipCodeField(FieldFormatMapper fieldFormatMapper)
			: base(fieldFormatMapper)
		{
			ExtractFromOtherFieldsIfNull = fieldFormatMapper.Special;

			var zipCountry = new SubFormattedField(fieldFormatMapper, this, 0)
			   	{
			   		PredefinedType = FieldFormatMapper.SpecTypes.Country,
                    Type = typeof(string),
					Name = "zip country"
				};

			subFormattedFieldList.Add(zipCountry);
			CountryIndex = subFormattedFieldList.Count - 1;

            // Order matters: the ZIP+4 pattern comes before the 5-digit one, so "12345-6789"
            // yields the full code rather than "12345". The patterns are unanchored and
            // case-sensitive, so a code is found anywhere in the text, and Canadian or UK codes
            // must be upper case.
            CountryRegexes.Add(new CountryRegex("USA", @"(\d{5}-\d{4})"));
            CountryRegexes.Add(new CountryRegex("USA", @"(\d{5})"));
            CountryRegexes.Add(new CountryRegex("Canada", @"([A-Z]\d[A-Z] *\d[A-Z]\d)"));
            CountryRegexes.Add(new CountryRegex("UK", @"([A-PR-UWYZ0-9][A-HK-Y0-9][AEHMNPRTVXY0-9]?[ABEHMNPRVWXY0-9]? {1,2}[0-9][ABD-HJLN-UW-Z]{2}|GIR 0AA)"));
        }

		public override bool SyncWithCleaner()
        {
            return false;
        }

        /// <summary>
        /// Returns the capture and country of the first pattern that matches; with no match it
        /// returns an empty string, an empty country and extracted = false.
        /// </summary>
        private string extractZip(string value, out string country, out bool extracted)
		{
			string zip = "";
			country = "";
			extracted = false;
		    
            for (int i = 0; i < CountryRegexes.Count; i++)
            {
                var countryRegex = CountryRegexes[i];
                zip = countryRegex.ExtractZip(value, out extracted);
                if (extracted)
                {
                    country = countryRegex.CountryName;
                    break;
                }
            }

		    return zip;
		}

        /// <summary>
        /// The unprocessed input value as text, or empty for null or DBNull.
        /// </summary>
        public string OriginalValue(int rowIndex)
        {
            object value = base.FormatValue(rowIndex);
            if (value == null || value == DBNull.Value) return "";
            else return value.ToString();
        }

		public override object FormatValue(int rowIndex)
        {
		    object result = base.FormatValue(rowIndex);
		    
            // A non-string input, such as the number 2134, is turned into text so it can go
            // through the regexes.
            if (result != null && !(result is string))
            {
                result = result.ToString();
            }

		    string country = "";
            bool extracted = false;

            if (result is string)
            {
				string srList = result as string;
            	result = extractZip(result as string, out country, out extracted);
                if (!extracted)
                {
                    // The retry uses the original text with a leading zero, so "2134" becomes
                    // "02134" and matches the 5-digit pattern.
                    result = "0" + srList;
                    result = extractZip(result as string, out country, out extracted);
                }
            }

            // The scan covers the row's columns in order, skips this field's own column and stops
            // at the first value containing a code. A string input that matches nowhere ends as an
            // empty string rather than the input.
            if (!extracted && ExtractFromOtherFieldsIfNull)
            {
                for (int i = 0; i < this.InputData.ColumnCount; i++)
                {
                    if (i != InputFieldIndex)
                    {
                        object value = getFormattedValue(rowIndex, i);
                        if (!(value == DBNull.Value || value == null))
                        {
                            string s = value.ToString();
                            result = extractZip(s, out country, out extracted);
                            if (extracted)
                                break;
                        }
                    }
                }
            }

			// The country sub-field is rewritten on every call and is empty when no pattern
			// matched.
			subFormattedFieldList[CountryIndex].Value = country;
            return result;
        }
    }

    public class CountryRegex
    {
        public readonly string CountryName;

        private readonly Regex regex;
        private int count;

        public CountryRegex(string countryName, string regexPattern)
        {
            CountryName = countryName;
            regex = new Regex(regexPattern);
        }

        public int Count { get { return count; } set { count = value; } }

        /// <summary>
        /// Returns group 1 of the first match in value, which is the whole code since each pattern
        /// is wrapped in one capturing group; with no match it returns an empty string and
        /// extracted is false.
        /// </summary>
        public string ExtractZip(string value, out bool extracted)
        {
            string zip = "";
            extracted = false;

            Match match = regex.Match(value);
            if (match.Success)
            {
                extracted = true;
                zip = match.Groups[1].Value;
            }

            return zip;
        }
    }
}

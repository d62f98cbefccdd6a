/*
 * Splits a full-name column with FullNameParser into first, middle and last name, prefix and
 * suffix, plus two boolean flags saying whether the prefix was generated or changed to fit the
 * name's gender. The inherited constructor adds Gender (when Special) and Common Name first, so
 * the indexes here start after those: with Special the first name is at 2, without it at 1.
 * FirstNameField.FormatValue calls this class's getFormattedValue once per sub-field, and
 * analyseFullName reparses only when the string changes, so one row costs one parse.
 */
using System;
using System.Collections.Generic;
using cymetix.Data.QualityII;
using cymetix.Parsers;

namespace cymetix.Data.Format
{
	public class FullNameField : FirstNameField
	{
		public readonly int PrefixIndex;
		public readonly int SuffixIndex;
		public readonly int FirstNameIndex;
		public readonly int MiddleNameIndex;
		public readonly int LastNameIndex;

		public readonly int GeneratedPrefixIndex;
		public readonly int ChangedPrefixIndex;

		/// <summary>
		/// Holds the latest parse result, shared by all the sub-field lookups for a row.
		/// </summary>
		private readonly FullNameParser fullNameParser;

		public static string PrefixName { get { return "Prefix"; } }
        public static string SuffixName { get { return "Suffix"; } }
        public static string FirstNameFieldName { get { return "First Name"; } }
        public static string MiddleNameFieldName { get { return "Middle Name"; } }
		public static string LastNameFieldName { get { return "Last Name"; } }

        public static string GeneratedPrefixFieldName { get { return "Generated Prefix"; } }
        public static string ChangedPrefixFieldName { get { return "Changed Prefix"; } }

		private static readonly Dictionary<string, bool> prefixesDictionary = new Dictionary<string, bool>();
		private static readonly Dictionary<string, bool> suffixesDictionary = new Dictionary<string, bool>();

		public FullNameField(FieldFormatMapper fieldFormatMapper,
		    PredefinedStringTypes predefinedStringTypes)
			: base(fieldFormatMapper)
		{
			fullNameParser = new FullNameParser(predefinedStringTypes);
			fullNameParser.MaxWordsInCategory = 4;

			FirstNameIndex = addSubField(fieldFormatMapper,
			    FirstNameFieldName, typeof(string), 
                FieldFormatMapper.SpecTypes.FirstName);

			MiddleNameIndex = addSubField(fieldFormatMapper,
			    MiddleNameFieldName, typeof(string), 
                FieldFormatMapper.SpecTypes.MiddleName);

			LastNameIndex = addSubField(fieldFormatMapper,
			    LastNameFieldName, typeof(string), 
                FieldFormatMapper.SpecTypes.LastName);

			PrefixIndex = addSubField(fieldFormatMapper,
			    PrefixName, typeof(string), 
                FieldFormatMapper.SpecTypes.Prefix);

			SuffixIndex = addSubField(fieldFormatMapper,
			    SuffixName, typeof(string),
                FieldFormatMapper.SpecTypes.Suffix);

			GeneratedPrefixIndex = addSubField(fieldFormatMapper,
			    GeneratedPrefixFieldName, typeof(bool), 
                FieldFormatMapper.SpecTypes.Undefined);

			ChangedPrefixIndex = addSubField(fieldFormatMapper,
			    ChangedPrefixFieldName, typeof(bool), 
                FieldFormatMapper.SpecTypes.Undefined);
		}

		/// <summary>
		/// Input of the last parse, compared by string equality before parsing again.
		/// </summary>
		private string lastParsedString = "";

		public string LastParsedString { get { return lastParsedString; } set { lastParsedString = value; } }

		/// <summary>
		/// Works out the gender and the prefix to output. With no parsed first name, gender stays
		/// "?", the parsed prefix passes through, and both flags stay false. Without a prefix, a
		/// name the gender table marks M or F gets Mr or Mrs and generatedPrefix is set.
		/// </summary>
		private void analyseFullName(string fullName,
		                             out string gender,
		                             out string prefix,
		                             out bool generatedPrefix,
		                             out bool changedPrefix)
		{
			changedPrefix = false;
			generatedPrefix = false;
			gender = Gender.Undefined;

			if (LastParsedString != fullName)
			{
				fullNameParser.Parse(fullName);
				LastParsedString = fullName;
			}

			prefix = fullNameParser.Prefix;
			string lowerPrefix = prefix.ToLower();

			if (!string.IsNullOrEmpty(fullNameParser.FirstName))
			{
				if (!string.IsNullOrEmpty(fullNameParser.Prefix))
				{
					string prefixGender = FullNameParser.GetGender(lowerPrefix);

					gender = Gender.Get(fullNameParser.FirstName);
					// An unknown first name takes the gender implied by the prefix, and the prefix
					// is kept as parsed.
					if (gender == Gender.Undefined)
					{
						gender = prefixGender;
					}
					else
					{
						// Only a plain M/F conflict rewrites the prefix. For example, prefix Mr
						// with a first name the gender table marks F gives Mrs and sets
						// changedPrefix. Combined values such as "M & F" leave the prefix
						// unchanged.
						if (prefixGender == Gender.Male)
						{
							if (gender == Gender.Female)
							{
								prefix = "Mrs";
								changedPrefix = true;
							}
						}
						else if (prefixGender == Gender.Female)
						{
							if (gender == Gender.Male)
							{
								prefix = "Mr";
							    changedPrefix = true;
							}
						}
					}
				}
				else
				{
					gender = Gender.Get(fullNameParser.FirstName);

					if (gender == Gender.Female)
					{
						prefix = "Mrs";
						generatedPrefix = true;
					}
					else if (gender == Gender.Male)
					{
						prefix = "Mr";
						generatedPrefix = true;
					}
					else if (gender == Gender.Undefined)
					{
						gender = FullNameParser.GetGender(lowerPrefix);
						if (gender != Gender.Undefined)
						{
							generatedPrefix = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null for a null or DBNull input, whereas FirstNameField returns the raw value.
		/// Every call runs analyseFullName, but the parser only runs when the string differs from
		/// the previous call.
		/// </summary>
		protected override object getFormattedValue(int rowIndex, int colIndex, int subIndex)
		{
			object result = null;
			string gender, prefix;

			object value = base.getFormattedValue(rowIndex, colIndex);

			bool generatedPrefix, changedPrefix;

			if (value != null && value != System.DBNull.Value)
			{
				string str = (string)value;

				analyseFullName(str, out gender, out prefix, out generatedPrefix, out changedPrefix);

				if (subIndex == GenderIndex)
				{
					result = gender;
				}
				else if (subIndex == CommonNameIndex)
				{
					// The common name is looked up from the parsed first name, not the whole
					// input, and falls back to that first name.
					string commonName = CommonNames.Get(fullNameParser.FirstName);
					result = string.IsNullOrEmpty(commonName) ? fullNameParser.FirstName : commonName;
				}
				else if (subIndex == PrefixIndex)
				{
					result = prefix;
				}
				else if (subIndex == SuffixIndex)
				{
					result = fullNameParser.Suffix;
				}
				else if (subIndex == FirstNameIndex)
				{
					result = fullNameParser.FirstName;
				}
				else if (subIndex == MiddleNameIndex)
				{
					result = fullNameParser.MiddleName;
				}
				else if (subIndex == LastNameIndex)
				{
					result = fullNameParser.LastName;
				}
				else if (subIndex == GeneratedPrefixIndex)
				{
					// Both flag values are booleans, matching the typeof(bool) declared for these
					// two sub-fields.
					result = generatedPrefix;
				}
				else if (subIndex == ChangedPrefixIndex)
				{
					result = changedPrefix;
				}
			}

			return result;
		}
	}
}

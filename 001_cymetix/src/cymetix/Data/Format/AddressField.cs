/*
 * Splits a row's address text into fifteen string sub-fields (recipient, zip, zip+4, state, street
 * parts, box, secondary unit, city, country) with one AddressParser per field. FormatValue returns
 * the input column's value unchanged. It also builds the parser input: either that one value, or,
 * when the parent list merges address fields, the row's value from every mapper whose spec type is
 * Address. parse reruns the parser only when that input differs from the previous one, then fills
 * each sub-field through getFormattedValue, which reads the parser's properties. For zip, state,
 * city and country, a linked external field with a non-blank value for the row takes precedence
 * over the parser.
 */
using System;
using System.Collections.Generic;
using cymetix.Parsers;
using cymetix.Data.QualityII;
using static gardelio.App;

namespace cymetix.Data.Format
{
	public class AddressField : TypedFormatField
	{
		/// <summary>
		/// Sub-field positions come from the order of addSubField calls in the constructor, not
		/// from declaration order here: recipient 0, zip 1, zip+4 2, state 3, pre direction 4,
		/// street 5, post direction 6, suffix 7, street number 8, box 9, box number 10, unit 11,
		/// unit number 12, city 13, country 14.
		/// </summary>
		public readonly int RecipientIndex;
		public readonly int ZipCodeIndex;
		public readonly int Zip9CodeIndex;
		public readonly int StateIndex;
		public readonly int PreDirectionIndex;
		public readonly int StreetIndex;
		public readonly int PostDirectionIndex;
		public readonly int StreetSuffixIndex;
		public readonly int BoxIndex;
		public readonly int BoxNumberIndex;
		public readonly int StreetNumberIndex;
		public readonly int SecondaryAddressUnitIndex;
		public readonly int SecondaryAddressUnitNumberIndex;
		public readonly int CityIndex;
		public readonly int CountryIndex;

		public readonly AddressParser AddressParser;

		/// <summary>
		/// Optional linked fields assigned from outside; when one is null or gives a blank value
		/// for a row, getFormattedValue falls back to the parser's value.
		/// </summary>
		private ZipCodeField zipCodeField;
		private CommonField cityField;
		private CommonField countryField;
		private StateField stateField;

		/// <summary>
		/// The inputs of the last parse; a row whose strings match it is not parsed again and reuses
		/// the previous parse result.
		/// </summary>
		private List<string> lastParsedString = new List<string>();

		private const string RecipientName = "A Recipient";
		private const string ZipCodeName = "A Zip";
		private const string Zip9CodeName = "A Zip+4";

		private const string StateName = "A State";
		private const string PreDirectionName = "A Pre Direction";
		private const string StreetName = "A Street";

		private const string PostDirectionName = "A Post Direction";
		private const string StreetSuffixName = "A Street Suffix";

		private const string SuiteName = "A Suite";
		private const string SuiteNumberName = "A Suite Number";

		private const string BoxName = "A Box";
		private const string BoxNumberName = "A Box Number";

		private const string StreetNumberName = "A Street Number";

		private const string SecondaryAddressUnitName = "A Sec.Add.Unit";
		private const string SecondaryAddressUnitNumberName = "A Sec.Add.Unit";

		private const string CityName = "A City";
		private const string CountryName = "A Country";

		public AddressField(FieldFormatMapper fieldFormatMapper,
			PredefinedStringTypes predefinedStringTypes)
			: base(fieldFormatMapper)
		{
			// The parser's properties hold the result of its latest parse, which getFormattedValue
			// reads after parse has run for the row.
			AddressParser = new AddressParser(predefinedStringTypes);
			AddressParser.MaxWordsInCategory = 4;

			// A Recipient
			RecipientIndex = addSubField(fieldFormatMapper,
				RecipientName, FieldFormatMapper.SpecTypes.Undefined);

			// A Zip
			ZipCodeIndex = addSubField(fieldFormatMapper,
				ZipCodeName, FieldFormatMapper.SpecTypes.Zip);
			// Only the zip and state sub-fields are flagged as merged.
			this[ZipCodeIndex].IsMerged = true;

			// A Zip+4
			Zip9CodeIndex = addSubField(fieldFormatMapper,
				Zip9CodeName, FieldFormatMapper.SpecTypes.Zip);

			// A State
			StateIndex = addSubField(fieldFormatMapper,
				StateName, FieldFormatMapper.SpecTypes.State);
			this[StateIndex].IsMerged = true;

			// A Pre Direction
			PreDirectionIndex = addSubField(fieldFormatMapper,
				PreDirectionName, FieldFormatMapper.SpecTypes.Undefined);

			// A Street
			StreetIndex = addSubField(fieldFormatMapper,
				StreetName, FieldFormatMapper.SpecTypes.Street);

			// A Post Direction
			PostDirectionIndex = addSubField(fieldFormatMapper,
				PostDirectionName, FieldFormatMapper.SpecTypes.Undefined);

			// A Street Suffix
			StreetSuffixIndex = addSubField(fieldFormatMapper,
				StreetSuffixName, FieldFormatMapper.SpecTypes.Undefined);

			// A Street Number
			StreetNumberIndex = addSubField(fieldFormatMapper,
				StreetNumberName, FieldFormatMapper.SpecTypes.StreetNumber);

			// A Box
			BoxIndex = addSubField(fieldFormatMapper,
				BoxName, FieldFormatMapper.SpecTypes.Undefined);

			// A Box Number
			BoxNumberIndex = addSubField(fieldFormatMapper,
				BoxNumberName, FieldFormatMapper.SpecTypes.Undefined);

			SecondaryAddressUnitIndex = addSubField(fieldFormatMapper,
				SecondaryAddressUnitName, FieldFormatMapper.SpecTypes.Undefined);

			SecondaryAddressUnitNumberIndex = addSubField(fieldFormatMapper,
				SecondaryAddressUnitName, FieldFormatMapper.SpecTypes.Undefined);

			// A City
			CityIndex = addSubField(fieldFormatMapper,
				CityName, FieldFormatMapper.SpecTypes.City);

			// A Country
			CountryIndex = addSubField(fieldFormatMapper,
				CountryName, FieldFormatMapper.SpecTypes.Country);
		}

		public List<string> LastParsedString { get { return lastParsedString; } set { lastParsedString = value; } }
		public ZipCodeField ZipCodeField { get { return zipCodeField; } set { zipCodeField = value; } }
		public CommonField CityField { get { return cityField; } set { cityField = value; } }
		public CommonField CountryField { get { return countryField; } set { countryField = value; } }
		public StateField StateField { get { return stateField; } set { stateField = value; } }

		/// <summary>
		/// Appends a string sub-field and returns its position in subFormattedFieldList, which is
		/// the index getFormattedValue matches on; the first call returns 0, the next 1, and so on.
		/// </summary>
		protected int addSubField(FieldFormatMapper fieldFormatMapper
			, string subFieldName
			, FieldFormatMapper.SpecTypes predefinedType)
		{
			int index = subFormattedFieldList.Count;
			SubFormattedField subFormattedField = new SubFormattedField(fieldFormatMapper, this, index);
			subFormattedField.Type = typeof(string);
			subFormattedField.PredefinedType = predefinedType;
			subFormattedField.Name = subFieldName;
			subFormattedFieldList.Add(subFormattedField);
			return index;
		}

		/// <summary>
		/// Maps a sub-field index to its value. An index that matches no branch yields an empty
		/// string. Most branches read AddressParser state, so the result only applies to the row
		/// that parse last handled.
		/// </summary>
		protected virtual object getFormattedValue(int rowIndex, int colIndex, int subIndex)
		{
			object result = "";

			if (subIndex == RecipientIndex)
			{
				result = AddressParser.Recipient;
			}
			else if (subIndex == ZipCodeIndex)
			{
				bool toParse = true;
				// The external zip field is checked first; the parser's zip is used only when that
				// field is missing or blank for this row.
				checkIfFieldOutsideOfParserHasValue(rowIndex, ZipCodeField, ref result, ref toParse);
				if (toParse) result = AddressParser.ZipCode;
			}
			else if (subIndex == Zip9CodeIndex)
			{
				result = AddressParser.Zip9Code;
			}
			else if (subIndex == StateIndex)
			{
				bool toParse = true;
				// The check calls StateField.FormatValue, which fills StateField's abbreviation
				// sub-field for this row; that is why its first sub-field can be read below
				// instead of the raw value left in result.
				checkIfFieldOutsideOfParserHasValue(rowIndex, StateField, ref result, ref toParse);

				if (toParse)
					result = AddressParser.State;
				else
					result = (StateField[0] as SubFormattedField).Value;
			}
			else if (subIndex == PreDirectionIndex)
			{
				result = AddressParser.PreDirection;
			}
			else if (subIndex == StreetIndex)
			{
				result = AddressParser.Street;
			}
			else if (subIndex == PostDirectionIndex)
			{
				result = AddressParser.PostDirection;
			}
			else if (subIndex == StreetSuffixIndex)
			{
				result = AddressParser.StreetSuffix;
			}
			else if (subIndex == BoxIndex)
			{
				result = AddressParser.Box;
			}
			else if (subIndex == BoxNumberIndex)
			{
				result = AddressParser.BoxNumber;
			}
			else if (subIndex == StreetNumberIndex)
			{
				result = AddressParser.StreetNumber;
			}
			else if (subIndex == SecondaryAddressUnitIndex)
			{
				result = AddressParser.SecondaryAddressUnit;
			}
			else if (subIndex == SecondaryAddressUnitNumberIndex)
			{
				result = AddressParser.SecondaryAddressUnitNumber;
			}
			else if (subIndex == CityIndex)
			{
				bool toParse = true;
				checkIfFieldOutsideOfParserHasValue(rowIndex, CityField, ref result, ref toParse);
				if (toParse) result = AddressParser.City;
			}
			else if (subIndex == CountryIndex)
			{
				bool toParse = true;
				checkIfFieldOutsideOfParserHasValue(rowIndex, CountryField, ref result, ref toParse);
				if (toParse) result = AddressParser.Country;
			}

			return result;
		}

		/// <summary>
		/// Runs the external field's FormatValue for the row. If the value is non-null and not
		/// blank after trimming, it goes into result and toParse is cleared; otherwise both stay
		/// untouched, so a value of "  " keeps the parser in use.
		/// </summary>
		private void checkIfFieldOutsideOfParserHasValue(int rowIndex, 
			CommonField externalField, ref object result, ref bool toParse)
		{
			if (externalField != null)
			{
				var value = externalField.FormatValue(rowIndex);
				if (value != null && !String.IsNullOrEmpty(value.ToString().Trim()))
				{
					result = value;
					toParse = false;
				}
			}
		}

		/// <summary>
		/// The parsed parts land in the sub-fields as a side effect of parse; the caller gets back
		/// the unmodified input column.
		/// </summary>
		public override object FormatValue(int rowIndex)
		{
			object result = base.getFormattedValue(rowIndex, InputFieldIndex);

			if (this.FieldFormatMapper.ParentList.MergeAddressFields)
			{
				var strList = new List<string>();
				// Collects, in list order, the row's value from every mapper marked as an Address
				// column, skipping null and DBNull; this can include this field's own input
				// column.
				for (int i = 0; i < this.FieldFormatMapper.ParentList.RecordCount; i++)
				{
					var fieldFormatMapper = this.FieldFormatMapper.ParentList[i];
					if (fieldFormatMapper.SpecType == FieldFormatMapper.SpecTypes.Address)
					{
						var val = base.getFormattedValue(rowIndex, fieldFormatMapper.InputFieldIndex);
						if (!(val == null || val == System.DBNull.Value))
							strList.Add(val.ToString());
					}
				}

				if (strList.Count > 0) 
					parse(rowIndex, strList);
				else
				{
					// With nothing collected, a single empty string is parsed so the sub-fields
					// are still refreshed for this row.
					strList.Add("");
					parse(rowIndex, strList);
				}
			}
			else
			{
				// Null or DBNull becomes an empty string so the parser always gets exactly one
				// entry.
				var str = (result == null || result == System.DBNull.Value) ? "" : result.ToString();
				var listStr = new List<string>() { str };
				parse(rowIndex, listStr);
			}

			return result;
		}

		/// <summary>
		/// Ordinal, element-by-element comparison: lists of different length differ, and two empty
		/// lists are equal. The initial empty LastParsedString never equals the one-or-more-element
		/// lists FormatValue builds, so the first call always parses.
		/// </summary>
		private bool areStringListsSame(List<string> a, List<string> b)
		{
			var result = (a.Count == b.Count);
			if (result)
				for (int i = 0; i < a.Count; i++)
				{
					result = (a[i] == b[i]);
					if (!result)
						break;
				}
			return result;
		}

		private void parse(int rowIndex, List<string> s)
		{
			// The parse is skipped when the input repeats, because the parser still holds the
			// result for that same input.
			if (!areStringListsSame(s, LastParsedString))
			{
				AddressParser.Parse(s);
				LastParsedString = s;
			}

			// Every sub-field is refreshed after the parse, including those whose value comes from
			// an external field.
			for (int i = 0; i < subFormattedFieldList.Count; i++)
			{
				subFormattedFieldList[i].Value = 
					getFormattedValue(rowIndex, InputFieldIndex, i);
			}
		}
	}
}

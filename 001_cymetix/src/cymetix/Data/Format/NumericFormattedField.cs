/*
 * Splits a format string containing '#' value masks into sub-formats. Each sub-format pairs a unit
 * word with the side of the word on which its number appears, and the numbers are then pulled out
 * of cell text. Setting Format rebuilds the SubFormattedField list. FormatValue walks that list,
 * keeping a start offset for each measure, so repeated units in one cell pick up successive
 * numbers. In non-global mode each sub-field reads the source column. In global mode every
 * eligible column is scanned, and a sub-field keeps the first column that yields a match.
 * FormatValue returns null; its results are stored in each sub-field's Value.
 */
using System.Collections.Generic;
using System.Text;
using cymetix;

namespace cymetix.Data.Format
{
	public class NumericFormattedField : FormattedField
	{
		/// <summary>
		/// Set by SubFormattedField's Format setter and read through the sub-field list.
		/// </summary>
		protected ValueSides valueSide;

		protected NumericFormattedField() { }

		public NumericFormattedField(FieldFormatMapper fieldFormatMapper) : base(fieldFormatMapper)
		{
			// Assigned to the backing field directly, so the Format setter does not run and no
			// sub-fields exist until Format is set.
			this.format = "#";
			Type = typeof(string);
		}

		public const char ValueMask = '#';
		public override string Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;

				// A format without any '#' leaves the existing sub-field list unchanged.
				if (format.Contains(NumericFormattedField.ValueMask.ToString()))
				{
					subFormattedFieldList.Clear();

					List<string> subStrings = decomposedFormat(this.format);
					for (int i = 0; i < subStrings.Count; i++)
					{
						string s = subStrings[i];
						// Each sub-field receives its position i, which FormatValue passes back as
						// subIndex.
						SubFormattedField subFormattedField = new SubFormattedField(this.FieldFormatMapper, this, i);
						subFormattedField.Format = s;
						subFormattedFieldList.Add(subFormattedField);
					}

				}
			}
		}

		/// <summary>
		/// Scans the trimmed format and emits one piece per unit word joined to its '#'. Here
		/// "alphanumeric" means any character that is neither whitespace nor '#'. A piece is
		/// written once both a '#' and a word have been seen and the word has ended, or when the
		/// input ends. Only the first '#' of a piece is copied. Example: "# kg # cm" yields "#kg"
		/// and "#cm", and "kg# cm#" yields "kg#" and "cm#".
		/// </summary>
		protected static List<string> decomposedFormat(string format)
		{
			List<string> result = new List<string>();
			format = format.Trim();

			bool valueMaskFound = false;
			bool alphanumericFound = false;
			bool whiteSpaceFound = false;
			bool alphanumericCompleted = false;

			StringBuilder subFormat = new StringBuilder();

			for (int i = 0; i < format.Length; i++)
			{
				char ch = format[i];

				if (char.IsWhiteSpace(ch) || ch == ValueMask)
				{
					// A '#' or a space after the word marks the word as ended for the check below.
					if (alphanumericFound)
						whiteSpaceFound = true;
				}
				else
				{
					alphanumericFound = true;
					if (!alphanumericCompleted) // alphanumeric part not completed, appending
						subFormat.Append(ch);
				}

				if (valueMaskFound && alphanumericFound && whiteSpaceFound) // write result, add format to result list
					addFormatToListAndReset(result, ref valueMaskFound, ref alphanumericFound, ref whiteSpaceFound, ref alphanumericCompleted, subFormat);

				if (ch == ValueMask)
				{
					if (!valueMaskFound) // for the first # we have to add it to the string
						subFormat.Append(ch);
					valueMaskFound = true;
				}
				else if (char.IsWhiteSpace(ch))
				{
					if (alphanumericFound)
						alphanumericCompleted = true;

					if (valueMaskFound && alphanumericFound) // write result, add format to result list
						addFormatToListAndReset(result, ref valueMaskFound, ref alphanumericFound, ref whiteSpaceFound, ref alphanumericCompleted, subFormat);
				}
			}

			if (valueMaskFound && alphanumericFound) // write result, add format to result list
				addFormatToListAndReset(result, ref valueMaskFound, ref alphanumericFound, ref whiteSpaceFound, ref alphanumericCompleted, subFormat);

			return result;
		}

		/// <summary>
		/// Writes the current piece and clears all scan state before the next piece starts.
		/// </summary>
		private static void addFormatToListAndReset(List<string> result, ref bool valueMaskFound, ref bool alphanumericFound, ref bool whiteSpaceFound, ref bool alphanumericCompleted, StringBuilder subFormat)
		{
			result.Add(subFormat.ToString());
			subFormat.Remove(0, subFormat.Length);
			valueMaskFound = false;
			alphanumericFound = false;
			whiteSpaceFound = false;
			alphanumericCompleted = false;
		}

		protected enum ValueSides { Left, Right, Undefined }

		/// <summary>
		/// After copying base state, it reassigns Format so the sub-field list is rebuilt from the
		/// source's format. The source must be a NumericFormattedField.
		/// </summary>
		public override void Assign(FormattedField source)
		{
			base.Assign(source);
			this.Format = (source as NumericFormattedField).Format;

		}

		/// <summary>
		/// Starting at startPosition, it skips whitespace and then collects consecutive digits. Any
		/// other character met before a digit ends the scan with an empty result. startPosition is
		/// left on the last digit read, or unchanged if none. Example: "kg 12 x" from index 2
		/// returns "12", with startPosition set to 4.
		/// </summary>
		private string extractNumbersOnlyToRight(ref string s, ref int startPosition)
		{
			StringBuilder result = new StringBuilder();
			bool numberStarted = false;

			for (int i = startPosition; i < s.Length; i++)
			{
				char ch = s[i];
				if (numberStarted)
				{
					if (!char.IsDigit(ch))
						return result.ToString();
					else
					{
						result.Append(ch);
						startPosition = i;
					}
				}
				else
				{
					if (char.IsDigit(ch))
					{
						numberStarted = true;
						result.Append(ch);
						startPosition = i;
					}
					else if (!char.IsWhiteSpace(ch))
						return result.ToString();
				}
			}

			return result.ToString();
		}


		/// <summary>
		/// Mirror of the rightward scan. It walks backwards from startPosition, prepending digits,
		/// and does not update startPosition. A negative start returns an empty string.
		/// </summary>
		private string extractNumbersOnlyToLeft(ref string s, ref int startPosition)
		{
			StringBuilder result = new StringBuilder();
			bool numberStarted = false;

			for (int i = startPosition; i>=0; i--)
			{
				char ch = s[i];
				if (numberStarted)
				{
					if (!char.IsDigit(ch))
						return result.ToString();
					else
					{
						result.Insert(0, ch);
					}
				}
				else
				{
					if (char.IsDigit(ch))
					{
						numberStarted = true;
						result.Insert(0, ch);
					}
					else if (!char.IsWhiteSpace(ch))
						return result.ToString();
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// Case-insensitive ordinal search for word where neither neighbour is a letter. Digits and
		/// punctuation count as boundaries, so "kg" matches inside "12kg". Returns -1 when there is
		/// no such occurrence.
		/// </summary>
		private int positionOfWholeWord(ref string s, string word)
		{
			int indexOfWordStart;
			int startFrom = 0;
			while (true)
			{
				indexOfWordStart = s.IndexOf(word, startFrom, System.StringComparison.OrdinalIgnoreCase);
				if (indexOfWordStart == -1)
					break;

				bool wordStartAccepted = true;
				if (indexOfWordStart > 0)
				{
					if (char.IsLetter(s[indexOfWordStart - 1]))
						wordStartAccepted = false;
				}

				if (wordStartAccepted)
				{
					int nextWordIndex = indexOfWordStart + word.Length;
					if (nextWordIndex < s.Length && char.IsLetter(s[nextWordIndex]))
						wordStartAccepted = false;
				}

				if (wordStartAccepted)
					break;
				else
					startFrom = indexOfWordStart + 1;
			}

			return indexOfWordStart;
		}

		/// <summary>
		/// Extracts the number tied to one measure, searching from that measure's stored offset.
		/// With Left, the number before the unit is read and the offset moves past the unit. With
		/// Right, the number after the unit is read and the offset moves to the last digit. With
		/// Undefined, the text from the offset is returned as is. Example: "5 kg 7 kg" with two
		/// "#kg" sub-fields gives "5" (offset 4), then "7". Non-string cells or a missing unit give
		/// "".
		/// </summary>
		protected object getFormattedValue(int rowIndex, int colIndex, int subIndex, Dictionary<string, int> measureStartIndex, string measure, out bool isFormatted)
		{
			object result = "";
			object val = base.getFormattedValue(rowIndex, colIndex);
			isFormatted = false;

			if (val is string)
			{
				result = val;

				// Offsets live only in the dictionary that the caller passes in, so they start at
				// zero for each row, and in global mode for each column.
				if (!measureStartIndex.ContainsKey(measure))
					measureStartIndex.Add(measure, 0);

				int startIndex = measureStartIndex[measure];
				string s = "";
				// An offset past the end leaves an empty string, so the search fails.
				if (startIndex < ((string)result).Length)
					s = ((string)result).Substring(startIndex);

				int numStart = this.positionOfWholeWord(ref s, measure);
				if (numStart == -1)
					result = "";
				else
				{
					if (subFormattedFieldList[subIndex].valueSide == ValueSides.Left)
					{
						startIndex += numStart + measure.Length;
						numStart--;
						s = extractNumbersOnlyToLeft(ref s, ref numStart);
					}
					else if (subFormattedFieldList[subIndex].valueSide == ValueSides.Right)
					{
						numStart = numStart + measure.Length;
						s = extractNumbersOnlyToRight(ref s, ref numStart);
						startIndex += numStart;
					}

					result = s;
					isFormatted = true;
				}
				measureStartIndex[measure] = startIndex;

			}

			return result;
		}

		public override object FormatValue(int rowIndex)
		{
			object result = null;
			bool isFormatted = false;

			Dictionary<string, int> measureStartIndex = new Dictionary<string, int>();
			if (!this.IsGlobal)
			{
				for (int i = 0; i < subFormattedFieldList.Count; i++)
				{
					subFormattedFieldList[i].Value = getFormattedValue(rowIndex, InputFieldIndex, i, measureStartIndex, subFormattedFieldList[i].Measure, out isFormatted);
				}
			}
			else
			{
				// Clears Formatted flags so that every row starts with no sub-field filled.
				this.MarkSubFieldsNonFormatted();
				for (int colIndex = 0; colIndex < InputData.ColumnCount; colIndex++)
				{
					bool allSubFormatted = true;
					// Offsets are positions within one cell's text, so each column gets a fresh
					// set.
					measureStartIndex = new Dictionary<string, int>();
					for (int subIndex = 0; subIndex < subFormattedFieldList.Count; subIndex++)
					{
						var sub = subFormattedFieldList[subIndex];
						// Only columns that the sub-field's mapper marks for formatting are read.
						// A sub-field already filled by an earlier column is skipped.
						if (sub.FieldFormatMapper.DirectParentList.ToFormatItem(colIndex) && !sub.Formatted)
						{
							sub.Value = getFormattedValue(rowIndex, colIndex, subIndex, measureStartIndex, sub.Measure, out isFormatted);
							if (isFormatted == false)
							{
								allSubFormatted = false;
								continue;
							}
							else
								sub.Formatted = true;

						}

					}

				}
			}

			return result;
		}


	}
}

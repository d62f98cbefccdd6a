/*
 * Maps cell text to a value taken from word lists, with one sub-field holding the result.
 * getStringFormattedValue asks the shared mapper to process all sub-fields by priority once per
 * row, then reads this field's CachedValue. A later call for the same row therefore reuses that
 * value without reading the cell. The helpers gather words from every string field of the mapper,
 * sorted by priority and then length, and pick the first whole-word hit. A word owned by another
 * field is blanked in the search text. In global mode, columns are scanned until one gives a
 * non-empty value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataMatch;
using System.Windows.Forms;


namespace cymetix.Data.Format
{
	public class StringFormattedField : FormattedField
	{
		private Project project;
		private StringListMapper stringValues;

		public StringFormattedField(Project project, FieldFormatMapper fieldFormatMapper)
			: base(fieldFormatMapper)
		{
			Type = typeof(string);
			this.project = project;
			// Uses the Project property, which returns the field assigned on the line above, so
			// the order of these two lines matters.
			stringValues = new StringListMapper(Project);
			// Exactly one sub-field, at index 0.
			SubFormattedField subFormattedField = new SubFormattedField(this.FieldFormatMapper, this, 0);
			subFormattedFieldList.Add(subFormattedField);
		}

		protected object getStringFormattedValue(int rowIndex, int colIndex, out bool isFormatted)
		{
			object val = this.CachedValue;
			isFormatted = false;

			// If the mapper has already processed this row, CachedValue is returned without
			// reading the cell. Text is read without word replacements before being handed to the
			// mapper.
			if (this.FieldFormatMapper.LastProcessedRowIndex != rowIndex)
			{
				val = base.getFormattedValue(rowIndex, colIndex, false);
				if (val is string)
				{
					string s = (string)val;
					this.FieldFormatMapper.ProcessAllSubFieldsByPriorities(s, rowIndex);
					val = this.CachedValue;
				}
			}

			// Only a non-empty string counts as formatted.
			isFormatted = val is string && (string)val != "";
			return val;
		}

		/// <summary>
		/// Tries the words in sorted order against the lowercased text. The first whole-word hit
		/// owned by this field returns its StringValue. A hit owned by another field is overwritten
		/// with a placeholder in the search text, so later words of this field cannot match inside
		/// it. Returns "" when there is no hit.
		/// </summary>
		private string getValueAfterProcessingHigherPriorities(string s, ref bool isFormatted)
		{
			List<StringsAndPriorities> stringListMapperList = this.FieldFormatMapper.AllStringListMappersFromAllFieldsSorted;
			string result = "";
			string lower = s.ToLower();
			string forSearching = lower;
			for (int i = 0; i < stringListMapperList.Count; i++)
			{
				StringsAndPriorities stringsAndPriorities = stringListMapperList[i];
				string value = stringsAndPriorities.WordValue;
				isFormatted = false;
				extractIfWholeWords(forSearching, ref isFormatted, value);
				if (isFormatted)
				{
					if (stringsAndPriorities.StringFormattedField == this)
					{
						int lastIndex = lower.IndexOf(value);
						result = stringsAndPriorities.StringValue;
						break;
					}
					else
					{
						forSearching = forSearching.Replace(value, " *&^&%^%$GHF%$$^KJ7784554 ");
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks only the first occurrence of value. It counts when bounded by whitespace or the
		/// string's ends, so "kg" does not match in "5kg". isFormatted is set on a hit and never
		/// reset here.
		/// </summary>
		private static string extractIfWholeWords(string lower, ref bool isFormatted, string value)
		{
			string result = "";
			bool hasDisorderedSymbols = false;
			int posOfValueStart = -1;
			int posOfValueEnd = -1;

			if (lower.Contains(value))
			{

				// between beginning and end, no tabs, pipes, spaces
				posOfValueStart = lower.IndexOf(value);
				posOfValueEnd = posOfValueStart + value.Length - 1;

				if (posOfValueStart > 0)
					hasDisorderedSymbols = !char.IsWhiteSpace(lower[posOfValueStart - 1]);
				if (posOfValueEnd < lower.Length - 1)
					hasDisorderedSymbols |= !char.IsWhiteSpace(lower[posOfValueEnd + 1]);

				if (!hasDisorderedSymbols)
				{
					result = lower.Substring(posOfValueStart, value.Length);
					isFormatted = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Gathers entries from every StringFormattedField of the mapper, each tagged with its
		/// owning field, then sorts them.
		/// </summary>
		private List<StringsAndPriorities> getAllStringListMappersFromAllFieldsSorted()
		{
			List<StringsAndPriorities> all = new List<StringsAndPriorities>();
			for (int i = 0; i < this.FieldFormatMapper.RecordCount; i++)
			{
				FormattedField formattedField = this.FieldFormatMapper[i];
				if (formattedField is StringFormattedField)
				{
					StringFormattedField stringFormattedField = (formattedField as StringFormattedField);
					all.AddRange(stringFormattedField.StringValues.GetStringsAndPrioritiesList(stringFormattedField));
				}
			}

			all.Sort(new StringsAndPrioritiesComparer());

			return all;
		}

		/// <summary>
		/// Orders entries by descending Priority, then by longer StringValue first. Example: a
		/// priority 6 entry precedes priority 5 "new york", which precedes priority 5 "york".
		/// </summary>
		public class StringsAndPrioritiesComparer : IComparer<StringsAndPriorities>
		{
			public int Compare(StringsAndPriorities a, StringsAndPriorities b)
			{
				int result;

				if (a.Priority < b.Priority)
					result = 1;
				else if (a.Priority > b.Priority)
					result = -1;
				else
				{
					if (a.StringValue.Length < b.StringValue.Length)
						result = 1;
					else if (a.StringValue.Length > b.StringValue.Length)
						result = -1;
					else
						result = 0;
				}

				return result;

			}
		}

		public override object FormatValue(int rowIndex)
		{
			object result = null;
			bool isFormatted;

			if (!this.IsGlobal)
			{
				if (subFormattedFieldList.Count > 0)
				{
					subFormattedFieldList[0].Value = getStringFormattedValue(rowIndex, InputFieldIndex, out isFormatted);
				}
			}
			else
			{
				this.MarkSubFieldsNonFormatted();
				for (int colIndex = 0; colIndex < InputData.ColumnCount; colIndex++)
				{

					// Stops at the first eligible column that yields a non-empty value.
					if (subFormattedFieldList.Count > 0)
					{
						var sub = subFormattedFieldList[0];
						if (sub.FieldFormatMapper != null &&
							sub.FieldFormatMapper.DirectParentList.ToFormatItem(colIndex) && !sub.Formatted)
						{
							object val = getStringFormattedValue(rowIndex, colIndex, out isFormatted);
							if (isFormatted)
							{
								sub.Value = val;
								sub.Formatted = true;
								break;
							}
						}

					}

				}
			}

			return result;
		}

		/// <summary>
		/// Stores the word list's name in the first row, so the list can be reloaded by name later.
		/// </summary>
		public override DataTable ToTable()
		{
			DataTable table = base.ToTable();
			table.Rows[0][StorageFieldNames.StringValuesName] = StringValues.Name;
			return table;
		}
		#region Properties
		public Project Project
		{
			get { return this.project; }
		}




		public StringListMapper StringValues
		{
			get { return this.stringValues; }
			set { stringValues = value; }

		}

		/// <summary>
		/// Valid only when Format contains non-whitespace text.
		/// </summary>
		public override bool IsFormatValid
		{
			get
			{
				return (this.Format.Trim() != "");
			}
		}
		#endregion Properties
	}
}

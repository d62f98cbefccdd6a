/*
 * Keeps the list of formatted fields that describe how one input column is split into typed or
 * string sub-values, and serves that list to a grid through IContainer2CoordsMapper. Most list
 * operations go through MapperToUse, which climbs parent mapper lists while mappers defer to their
 * parent, so a deferring mapper reads and edits an ancestor's fields. Setting SpecType, Special,
 * RegexDescription or RegexStepList can drop fields named after the mapper and add a new field of
 * the matching kind. EnsureStringFormattedFieldExistance registers string fields and rebuilds a
 * priority-sorted list of their values; ProcessAllSubFieldsByPriorities then matches an input
 * string against that list and leaves each match in its field's CachedValue. ToTable and FromTable
 * save and restore the fields as nested DataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using cymetix.Data.Format.RegEx;
using cymetix.Data.QualityII;

namespace cymetix.Data.Format
{
	public class FieldFormatMapper 
        : XtraGridHelper.IContainer2CoordsMapper
	{
		/// <summary>
		/// Column name of the single column in the table built by ToTable and read by FromTable.
		/// </summary>
		class StorageFieldNames
		{
			public static string FormattedField
			{
				get
				{
					return "FormattedField";
				}
			}
		}
		#region props
        /// <summary>
        /// Minimum Jaro-Winkler score GetMostSimilarTypeByName needs before it returns a type
        /// instead of Undefined.
        /// </summary>
        public const double SimilarityForNameTreshold = 0.9;
		/// <summary>
		/// Display names indexed by SpecTypes ordinal, so their order must match the enum entry for
		/// entry. A new array is built on every read.
		/// </summary>
		private static string[] SpecTypesStrings
		{
			get 
			{
				return new string[]{"No Type", "Telephone", "First Name", "Last Name", "Full Name", "Address", 
									   "State", "Company", "Email", "Others", "Zip", 
									   "place holder", "Prefix", "Middle Name", "Suffix", "Gender", "Common Name", 
									   "Street", "Street Number", "City", "Country"};
			}
		}
        /// <summary>
        /// Ordinals index SpecTypesStrings, with CustomRegex paired to "place holder". Reordering
        /// or inserting members breaks SpecType2String and String2SpecType.
        /// </summary>
        public enum SpecTypes
        {
            Undefined,
            Telephone,
            FirstName,
            LastName,
			FullName,
            Address,
            State,
            Company,
            Email,
            Others,
            
            Zip,
            CustomRegex,

            Prefix,
			MiddleName,
            Suffix,
			Gender,
			CommonName,
			Street,
			StreetNumber,
			City,
			Country
}
		
		private DataMatch.Project project;
		private int inputFieldIndex;
		/// <summary>
		/// The list this mapper was placed in. MapperToUse climbs upward from here.
		/// </summary>
		private FieldFormatMappersList parentList;
		private readonly string name;
        private bool copy = false;
		private WordReplacements wordReplacements;
		private bool isGlobal;
		private SpecTypes specType = SpecTypes.Undefined;
		private string regexDescription;
		private bool special;
		private RegexStepList regexStepList;

		
		/// <summary>
		/// This mapper's own fields. The public list members act on MapperToUse's list, which is
		/// this one only when the mapper does not defer.
		/// </summary>
		private System.Collections.Generic.List<FormattedField> formattedFields = new System.Collections.Generic.List<FormattedField>();
        /// <summary>
        /// Starts out deferring, so a new mapper shares an ancestor's fields until
        /// CreateRegExSubField, RegexDescription or the UseParentMapper setter turns this off.
        /// </summary>
        private bool useParentMapper = true;
        #endregion

		#region construction-destruction, copying
        /// <summary>
        /// parentList is still null here, so MapperToUse is this mapper. Assigning the step list
        /// through its property runs the setter, which adds a regex field if the new list already
        /// has records.
        /// </summary>
        public FieldFormatMapper(DataMatch.Project project, string name, bool isGlobal)
		{
			this.project = project;
			this.name = name;
			this.IsGlobal = isGlobal;
			RegexStepList = new RegexStepList(this);
		}
		#endregion

		/// <summary>
		/// Indexes the resolved mapper's list, so valid indices follow RecordCount rather than this
		/// mapper's own list.
		/// </summary>
		public FormattedField this[int index]
		{
			get
			{
				return MapperToUse.formattedFields[index];
			}
		}
		
		public void Add(FormattedField formattedField)
		{
			MapperToUse.formattedFields.Add(formattedField);
		}

		public void Clear()
		{
			MapperToUse.formattedFields.Clear();
		}

		public void RemoveAt(int index)
		{
			MapperToUse.formattedFields.RemoveAt(index);
		}
		
		public void Remove(FormattedField itemA)
		{
			MapperToUse.formattedFields.Remove(itemA);
		}
		
		/// <summary>
		/// Clears and removes the formatted fields whose Name equals this mapper's Name, scanning
		/// this mapper's own list.
		/// </summary>
		public void RemoveDirectSubFields()
		{
			string name = this.Name;
			for (int i = 0; i < this.formattedFields.Count; i++)
			{
				Field field = this.formattedFields[i];
				if (field is FormattedField)
				{
					FormattedField formattedField = field as FormattedField;
					if (formattedField.Name == name)
					{
						formattedField.Clear();
						Remove(formattedField);
					}
				}
			}
		}

        /// <summary>
        /// Like RemoveDirectSubFields, but takes any name and scans the resolved mapper's list. The
        /// Create*Field helpers call it with Name, so fields named after the mapper are dropped
        /// before a new typed field is added.
        /// </summary>
        public void RemoveSubFields(string parentFieldName)
        {
            for (int i = 0; i < this.MapperToUse.formattedFields.Count; i++)
            {
                Field field = this.MapperToUse.formattedFields[i];
                if (field is FormattedField)
                {
                    FormattedField formattedField = field as FormattedField;
                    if (formattedField.Name == parentFieldName)
                    {
                        formattedField.Clear();
                        Remove(formattedField);
                    }
                }
            }
        }

		/// <summary>
		/// Keeps the word replacements' InputFieldIndex in step with this mapper's. Reading
		/// WordReplacements already creates them on demand.
		/// </summary>
		public void CreateWordReplacements()
		{
			if (WordReplacements == null)
			{
				WordReplacements = new WordReplacements(this, InputFieldIndex);
			}
			else
			{
				WordReplacements.InputFieldIndex = InputFieldIndex;
			}
		}

		/// <summary>
		/// Saves this mapper's own formatted fields, not the resolved mapper's, as a one-column
		/// table. Each cell holds the nested table from that field's ToTable.
		/// </summary>
		public DataTable ToTable()
		{
			DataTable tblResult = new DataTable("FormattedFields");

			DataColumn formattedFieldColumn = new DataColumn(FieldFormatMapper.StorageFieldNames.FormattedField, 
															 typeof(DataTable),
															 "",
															 System.Data.MappingType.Element);
			tblResult.Columns.Add(formattedFieldColumn);

			for (int i = 0; i < formattedFields.Count; i++)
			{
				DataRow formattedFieldRow = tblResult.NewRow();
				formattedFieldRow[FieldFormatMapper.StorageFieldNames.FormattedField] 
					= formattedFields[i].ToTable();
				tblResult.Rows.Add(formattedFieldRow);
			}
			return tblResult;
		}

		/// <summary>
		/// Rebuilds fields from a table made by ToTable, choosing the subclass from each nested
		/// row's FieldType code. Rows whose code matches none of the checks, such as Undefined, are
		/// skipped. Fields are appended through Add, so existing fields stay and the resolved
		/// mapper receives the new ones.
		/// </summary>
		public void FromTable(DataTable table)
		{
			foreach (DataRow row in table.Rows)
			{
				DataTable subTable = row[FieldFormatMapper.StorageFieldNames.FormattedField] as DataTable;
				foreach (DataRow subRow in subTable.Rows)
				{
					FormattedField formattedField = null;
					if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.NumericType)
					{
						formattedField = new NumericFormattedField(this);
					}
					else if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.StringType)
					{
						formattedField = new StringFormattedField(Project, this);
					}
					else if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.FirstNameType)
					{
						formattedField = new FirstNameField(this);
					}
					else if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.ZipCodeType)
					{
						formattedField = new ZipCodeField(this);
					}
					else if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.StateType)
					{
						formattedField = new StateField(this);
					}
					else if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.PhoneType)
					{
						formattedField = new PhoneField(this);
					}
					else if ((string)subRow[FormattedField.StorageFieldNames.FieldType] == FormattedField.FieldType.RegExType)
					{
						formattedField = new RegExField(this);
					}
					if (formattedField != null)
					{
						formattedField.Name = (string)subRow[FormattedField.StorageFieldNames.Name];
						formattedField.Format = (string)subRow[FormattedField.StorageFieldNames.Format];
						if (formattedField is StringFormattedField)
						{
							var stringFormattedField = formattedField as StringFormattedField;
							// A StringValuesName cell left DBNull, as the base
							// FormattedField.ToTable leaves it, falls back to a fixed default
							// name.
							string valuesName = 
								subRow[FormattedField.StorageFieldNames.StringValuesName]
								 	!= DBNull.Value ?
								(string)subRow[FormattedField.StorageFieldNames.StringValuesName] : "values name";
							stringFormattedField.StringValues.Name
								 = valuesName;
						}
						Add(formattedField);
					}
				}
			}
		}

        /// <summary>
        /// Outcome that EnsureStringFormattedFieldExistance reports for the named string field.
        /// </summary>
        public enum FieldActions
        {
            Added,
            Removed,
            Renamed,
            Unchanged
        }

        /// <summary>
        /// Moves a value from the string field named fieldOldName to the one named fieldName,
        /// creating, renaming or removing fields as needed, and returns the field now holding the
        /// value through the out parameter. An old field holding one value or none is dropped
        /// rather than emptied; an empty new name then yields Removed and a null field. Example:
        /// old field "Brand" holds only "ford" and "Make" does not exist, so Brand is removed, Make
        /// is created with "ford" and the result is Renamed. If Brand holds several values, only
        /// "ford" leaves it and the result is Added.
        /// </summary>
        public FieldActions EnsureStringFormattedFieldExistance(
            string fieldName, 
            string fieldOldName, 
            string value, 
            out StringFormattedField stringFormattedField, 
            WordsVisualizator.WordsRow wordsRow)
        {
            stringFormattedField = null;
            FieldActions result = FieldActions.Unchanged;

            StringFormattedField existingField = null;
            StringFormattedField fieldWithOldName = null;
            // If several fields share a name, the last one found is used.
            for (int i = 0; i < this.RecordCount; i++)
            {
                FormattedField formattedField = this[i];
                if (formattedField is StringFormattedField)
                {
                    StringFormattedField strFormattedField = formattedField as StringFormattedField;
                    if (strFormattedField.Name == fieldName)
                    {
                        existingField = strFormattedField;
                    }
                    if (strFormattedField.Name == fieldOldName)
                    {
                        fieldWithOldName = strFormattedField;
                    }
                }
            }
            if (existingField == null)
            {
                if (fieldWithOldName == null)
                {
                    addNewField(fieldName, value, ref stringFormattedField, wordsRow, ref result);
                }
                else
                {
                    if (fieldWithOldName.StringValues.RecordCount <= 1)
                    {
                        stringFormattedField = fieldWithOldName;
                        if (String.IsNullOrEmpty(fieldName))
                        {
                            Remove(fieldWithOldName);
                            stringFormattedField = null;
                            result = FieldActions.Removed;
                        }
                        else
                        {
							Remove( fieldWithOldName); 
							addNewField(fieldName, value, ref stringFormattedField, wordsRow, ref result);
							// Overrides the Added that addNewField set.
							result = FieldActions.Renamed;
                        }
                    }
                    else
                    {
                        fieldWithOldName.StringValues.Remove(value, wordsRow);
                        addNewField(fieldName, value, ref stringFormattedField, wordsRow, ref result);
                    }
                }
            }
            else  // existingField != null
            {
                // if old field was uniqie it should be removed
                if (fieldWithOldName != null)
                {
                    // When the old and new names point to the same field, the value is removed
                    // here and then added back below.
                    if (fieldWithOldName.StringValues.RecordCount <= 1 && fieldWithOldName != existingField)
                    {
                        Remove(fieldWithOldName);
                        stringFormattedField = null;
                        result = FieldActions.Removed;
                    }
                    else
                    {
                        fieldWithOldName.StringValues.Remove(value, wordsRow);
                    }
                }
                // The out field is the existing one even when the result is Removed or Unchanged.
                stringFormattedField = existingField;
                stringFormattedField.StringValues.Add(value, wordsRow);
            }
        	// Every call rebuilds the sorted value list, which also resets LastProcessedRowIndex
        	// through Invalidate.
        	allStringListMappersFromAllFieldsSorted = getAllStringListMappersFromAllFieldsSorted();
            return result;
        }

        /// <summary>
        /// Creates a string field whose Format starts as the value itself, registers the value with
        /// it, adds it to the resolved mapper and reports Added.
        /// </summary>
        private void addNewField(string fieldName, string value, 
                                 ref StringFormattedField stringFormattedField, 
                                 WordsVisualizator.WordsRow wordsRow,
                                 ref FieldActions result)
        {
            StringFormattedField strfield = new StringFormattedField(Project, this);            
            strfield.Name = fieldName;
            strfield.Format = value;
            strfield.StringValues.Add(value, wordsRow);
            this.Add(strfield);
            stringFormattedField = strfield;
            result = FieldActions.Added;
        }

        /// <summary>
        /// Prunes string fields down to the sub-fields whose names are keys of the dictionary; its
        /// values are never read. It then removes any formatted field, string or not, that is left
        /// with no sub-fields. Both loops run backwards so removals do not shift items not yet
        /// visited.
        /// </summary>
        public void RemoveAllUnusedFormattedFields(Dictionary<string, StringFormattedField> existingColumnsDictionary)
        {
            for (int i = RecordCount - 1; i >= 0; i-- )
            {
                FormattedField formattedField = this[i];
                if (formattedField is StringFormattedField)
                {
                    for (int j = formattedField.Count - 1; j >= 0; j--)
                    {
                        SubFormattedField subFormattedField = formattedField[j] as SubFormattedField;
                        if (subFormattedField != null)
                        {
                            string subFieldName = subFormattedField.Name;
                            if (!existingColumnsDictionary.ContainsKey(subFieldName))
                            {
                                formattedField.RemoveSubField(subFormattedField);
                            }
                        }
                    }
                }
                if (formattedField.Count == 0)
                {
                	MapperToUse.formattedFields.Remove(formattedField);
                }
            }
        }

		/// <summary>
		/// Removes string fields only, walking backwards for the same index-shift reason.
		/// </summary>
		public void RemoveAllStringFormattedFields()
		{
		    for (int i = MapperToUse.formattedFields.Count - 1; i >= 0; i--)
		    {
		        var formattedField = MapperToUse.formattedFields[i];
		        if (formattedField is StringFormattedField)
		        {
		            MapperToUse.formattedFields.Remove(formattedField);
		        }
		    }
		}

        /// <summary>
        /// Clears the fields named after this mapper when a type needs no typed field or a regex
        /// list replaces it.
        /// </summary>
        private void resetTypedFields()
        {
        	RemoveSubFields(Name);
        }
        
		/// <summary>
		/// Cached result of getAllStringListMappersFromAllFieldsSorted. It is refreshed only when
		/// EnsureStringFormattedFieldExistance runs, so other edits to string fields do not show
		/// here until then.
		/// </summary>
		private List<StringsAndPriorities> allStringListMappersFromAllFieldsSorted = new List<StringsAndPriorities>();
		
		/// <summary>
		/// Collects every value entry of every string field in the resolved mapper and sorts them
		/// for matching. Rebuilding invalidates any row processed against the old order.
		/// </summary>
		private List<StringsAndPriorities> getAllStringListMappersFromAllFieldsSorted()
        {
            List<StringsAndPriorities> list = new List<StringsAndPriorities>();
            for (int i = 0; i < RecordCount; i++)
            {
                FormattedField formattedField = this[i];
                if (formattedField is StringFormattedField)
                {
                    StringFormattedField strFormattedField = formattedField as StringFormattedField;
                    list.AddRange(strFormattedField.StringValues.GetStringsAndPrioritiesList(strFormattedField));
                }
            }
			list.Sort(new StringsAndPrioritiesComparer());
			Invalidate();
			return list;
        }
		
		/// <summary>
		/// Orders entries by descending Priority, then by descending StringValue length; fully
		/// equal entries compare as 0. Example: a priority 3 "york" comes before a priority 2 "new
		/// york", and at equal priority "new york" (8 chars) comes before "york" (4).
		/// </summary>
		public class StringsAndPrioritiesComparer:IComparer<StringsAndPriorities>
		{
			public int Compare(StringsAndPriorities a, StringsAndPriorities b)
			{
				int result;
                if (a.Priority < b.Priority)
                {
                    result = 1;
                }
                else if (a.Priority > b.Priority)
                {
                    result = -1;
                }
                else if (a.StringValue.Length < b.StringValue.Length)
                {
                    result = 1;
                }
                else if (a.StringValue.Length > b.StringValue.Length)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
				return result;
			}
		}

		public List<StringsAndPriorities> AllStringListMappersFromAllFieldsSorted
		{
			get
			{
				return allStringListMappersFromAllFieldsSorted;
			}
		}

        /// <summary>
        /// -1 means no row's values are held in the fields' CachedValue.
        /// ProcessAllSubFieldsByPriorities sets it and Invalidate resets it.
        /// </summary>
        private int lastProcessedRowIndex = -1;

		public int LastProcessedRowIndex
		{
			get
			{
				return lastProcessedRowIndex;
			}
			set
			{
				lastProcessedRowIndex = value;
			}
		}
		
		
		/// <summary>
		/// Fills each string field's CachedValue from the values found as whole words in s, in
		/// sorted order. All cached values are cleared first, so fields with no match end up empty.
		/// Each match is blanked out of the working copy, so a shorter or lower-priority value
		/// inside it cannot match again. Example: for "New York City", with "new york" sorted
		/// before "york", "new york" is cached and "york" then finds no text. A field matched by
		/// several entries keeps the last one.
		/// </summary>
		public void ProcessAllSubFieldsByPriorities(string s, int rowIndex)
        {
            List<StringsAndPriorities> list = AllStringListMappersFromAllFieldsSorted;

            // Only the input is lower-cased; entry words are compared as they are stored.
            string lower = s.ToLower();
            string lowerForTmp = lower;
            
			for (int j = 0; j < list.Count; j++)
			{
				list[j].StringFormattedField.CachedValue = "";
			}
			
            for (int i = 0; i < list.Count; i ++)
            {
                StringsAndPriorities strAndPriorities = list[i];
                string val = strAndPriorities.WordValue;

                bool isFormatted = false;

                extractIfWholeWords(lowerForTmp, ref isFormatted, val);
                
                if (isFormatted)
                {
                    int index = lower.IndexOf(val);
					strAndPriorities.StringFormattedField.CachedValue = strAndPriorities.StringValue;
                    // Replace swaps every occurrence, not just the one checked. The spaces around
                    // the marker keep neighbouring words separated by whitespace for later
                    // whole-word checks.
                    lowerForTmp = lowerForTmp.Replace(val, " *&^&%^%$GHF%$$^KJ7784554 ");
                }
            }
            
			lastProcessedRowIndex = rowIndex;
        }

        /// <summary>
        /// Sets isFormatted and returns the matched text only when the first occurrence of value in
        /// lower is a whole word. It needs the start of the string or whitespace before it, and the
        /// end of the string or one of GetAllWhiteSpaces after it. Otherwise it returns an empty
        /// string and leaves isFormatted unchanged. Example: "york" in "yorkshire" fails because
        /// 's' follows it.
        /// </summary>
        private static string extractIfWholeWords(string lower, ref bool isFormatted, string value)
        {
            string extractedValue = "";
            bool isPartOfLongerString = false;

            int firstIndex = -1;
            int lastIndex = -1;

            if (lower.Contains(value))
            {
                firstIndex = lower.IndexOf(value);
                lastIndex = firstIndex + value.Length - 1;

                if (firstIndex > 0)
                {
                    isPartOfLongerString = !Char.IsWhiteSpace(lower[firstIndex - 1]);
                }
                if (!isPartOfLongerString)
                {
                    // A following character counts as a boundary only if GetAllWhiteSpaces lists
                    // it. The preceding character is tested with Char.IsWhiteSpace instead.
                    if (lastIndex < lower.Length - 1)
                    {
                        char[] whiteSpaces = gardelio.StringHelper.StringHelper.GetAllWhiteSpaces();
                        char c = lower[lastIndex + 1];
                        isPartOfLongerString = true;
                        for (int i = 0; i < whiteSpaces.Length; i++)
                        {
                            char whiteSpace = whiteSpaces[i];
                            if (c == whiteSpace)
                            {
                                isPartOfLongerString = false;
                            }
                        }
                    }
                }
                if (!isPartOfLongerString)
                {
                    extractedValue = lower.Substring(firstIndex, value.Length);
                    isFormatted = true;
                }
            }
            return extractedValue;
        }

		
        /// <summary>
        /// Marks the cached values as belonging to no row.
        /// </summary>
        public void Invalidate()
        {
            LastProcessedRowIndex = -1;
        }
		
		#region genericFields
		/// <summary>
		/// Each typed-field helper first drops the fields named after this mapper, then adds one
		/// field of its own kind.
		/// </summary>
		private void CreateStateField()
		{
			this.RemoveSubFields(Name);
			var field = new StateField(this);
			Add(field);
		}
		private void CreateZipCodeField()
		{
			this.RemoveSubFields(Name);
			var field = new ZipCodeField(this);
			Add(field);
		}
		private void CreatePhoneField()
		{
			this.RemoveSubFields(Name);
			var field = new PhoneField(this);
			Add(field);
		}
		private void CreateFirstNameSubField()
		{
			this.RemoveSubFields(Name);
			var field = new FirstNameField(this);
			Add(field);
		}
		private void CreateFullNameSubField()
		{
			this.RemoveSubFields(Name);
			var field = new FullNameField(this, Project.PredefinedStringTypes);
			Add(field);
		}
		/// <summary>
		/// With address merging on in the direct parent list, only the first mapper to get here
		/// becomes the master and receives an AddressField; later ones add nothing and keep their
		/// existing fields. With merging off, every mapper gets its own.
		/// </summary>
		private void CreateAddressField()
		{
			bool create = !DirectParentList.MergeAddressFields;
			if (DirectParentList.MergeAddressFields && DirectParentList.MasterAddressFormatMapper == null)
			{
				create = true;
				DirectParentList.MasterAddressFormatMapper = this;
			}
			if (create)
			{
				this.RemoveSubFields(Name);
				var field = new AddressField(this, Project.PredefinedStringTypes);
				Add(field);
			}
		}		
		#endregion
		
		#region special types detection
		/// <summary>
		/// A value outside the enum's range throws IndexOutOfRangeException from the array access.
		/// </summary>
		public static string SpecType2String(SpecTypes typeName)
		{
			return SpecTypesStrings[(int)typeName];
		}

		/// <summary>
		/// Case-insensitive reverse lookup; a name not in the list maps to CustomRegex rather than
		/// Undefined. Example: "first name" gives FirstName and "Mobile" gives CustomRegex. A null
		/// argument throws on ToLower.
		/// </summary>
		public static SpecTypes String2SpecType(string typeNameString)
		{
			SpecTypes result = SpecTypes.CustomRegex;
			for (int i = 0; i < SpecTypesStrings.Length; i ++)
			{
				if (SpecTypesStrings[i].ToLower() == typeNameString.ToLower())
				{
					result = (SpecTypes)i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Updates maxSimilarity and mostSimilarType only on a strictly higher Jaro-Winkler score,
		/// so the earlier candidate wins ties. An empty or null field name changes nothing.
		/// </summary>
		private static void checkSetSimilarity(
			string fieldName, 
			string typeName, 
			SpecTypes type, ref SpecTypes mostSimilarType, ref double maxSimilarity)
		{
			if (!String.IsNullOrEmpty(fieldName))
			{
				var metric = new SimMetrics.Net.Metric.JaroWinkler();
				var result = metric.GetSimilarity(typeName.ToLower(), fieldName.ToLower());
				if (result > maxSimilarity)
				{
					maxSimilarity = result;
					mostSimilarType = type;
				}
			}
		}
	
		/// <summary>
		/// Guesses a type from a column name by its best match against a fixed keyword list;
		/// several keywords map to the same type. Example: "Phone" equals "phone" after
		/// lower-casing, scores 1.0 and gives Telephone. A name whose best score stays below 0.9,
		/// or an empty name, gives Undefined.
		/// </summary>
		public static SpecTypes GetMostSimilarTypeByName(string fieldName)
		{
			var mostSimilarType = SpecTypes.Undefined;
			double maxSimilarity = 0.0;
			
			checkSetSimilarity(fieldName, "telephone", SpecTypes.Telephone, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "phone", SpecTypes.Telephone, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "address", SpecTypes.Address, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "company", SpecTypes.Company, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "email", SpecTypes.Email, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "firstname", SpecTypes.FirstName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "first name", SpecTypes.FirstName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "lastname", SpecTypes.LastName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "last name", SpecTypes.LastName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "surname", SpecTypes.LastName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "name", SpecTypes.FullName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "fullname", SpecTypes.FullName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "firstlastname", SpecTypes.FullName, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "state", SpecTypes.State, ref mostSimilarType, ref maxSimilarity);
			checkSetSimilarity(fieldName, "zip", SpecTypes.Zip, ref mostSimilarType, ref maxSimilarity);
			
			if (maxSimilarity < SimilarityForNameTreshold)
			{
				mostSimilarType = SpecTypes.Undefined;
			}
			return mostSimilarType;
		}
		
		#endregion
		#region regex field

		/// <summary>
		/// Turning off UseParentMapper first makes the removal and the Add act on this mapper's own
		/// list instead of an ancestor's. The field is added only when steps exist, but it is
		/// returned either way.
		/// </summary>
		public RegExField CreateRegExSubField()
		{
			UseParentMapper = false;
			this.RemoveSubFields(Name);
			RegExField regExField = new RegExField(this);
			if (RegexStepList.Count > 0)
			{
				this.Add(regExField);
			}
			return regExField;
		}
		#endregion
		#region props
		public DataMatch.Project Project
		{
			get
			{
				return project;
			}
		}
		/// <summary>
		/// The project-level mapper always reports true here. MapperToUse reads the backing field
		/// directly, so it ignores this rule.
		/// </summary>
		public bool UseParentMapper
		{
			get
			{
				if (this.Name == DataMatch.Project.FormatMapperNames.ProjectFormatMapper)
				{
					return true;
				}
				else
				{
					return useParentMapper;
				}
			}
			set
			{
				useParentMapper = value;
			}
		}
		
		/// <summary>
		/// Starting from this mapper, it moves to the first mapper of the parent list's parent list
		/// while the current one defers. It stops at the first mapper that does not defer, or when
		/// that list is empty. Before the first step only this mapper's flag is checked.
		/// </summary>
		public FieldFormatMapper MapperToUse
        {  
            get
            {
                FieldFormatMapper resultMapper = this;
            
                if (this.useParentMapper && (resultMapper.parentList != null) 
					&& (resultMapper.parentList.ParentFieldFormatMappersList != null) )
                {
                    while (resultMapper.parentList.ParentFieldFormatMappersList.Count > 0)
                    {
                        resultMapper = resultMapper.parentList.ParentFieldFormatMappersList[0];
                        if (!resultMapper.useParentMapper)
                        {
                            break;
                        }
                    }
                }
                return resultMapper;
            }
		}
		public int InputFieldIndex
		{
			get
			{
				return inputFieldIndex;
			}
			set
			{
				inputFieldIndex = value;
			}
		}
		
		/// <summary>
		/// The getter returns the resolved mapper's list, while the setter writes this mapper's
		/// own. DirectParentList gives this mapper's own list.
		/// </summary>
		public FieldFormatMappersList ParentList
		{
			get 
			{
				return MapperToUse.parentList;
			}
			set 
			{
				parentList = value;
			}
		}
		
		public FieldFormatMappersList DirectParentList
		{
			get
			{
				return parentList;
			}
		}

		public string Name
		{
			get 
			{
				return name;
			}
		}
		
        public bool Copy
        {
            get
            {
                return copy;
            }
            set
            {
                copy = value;
            }
        }

        /// <summary>
        /// True when a special type is set, when the resolved mapper has word-replacement rows, or
        /// when any of its fields reports IsFormatValid, checked in that order. Reading
        /// WordReplacements creates them if absent.
        /// </summary>
        public bool Formatted 
        {
            get 
            {
				bool result = SpecType != SpecTypes.Undefined;
				if (!result)
				{
					if (MapperToUse.WordReplacements != null)
					{
						result = MapperToUse.WordReplacements.WordsVisualizator.RecordCount > 0;
					}
					if (!result)
					{
			            for (int i = 0; i < MapperToUse.RecordCount; i++)
			            {
			                var field = MapperToUse[i];
			                if (field.IsFormatValid)
			                {
			                    result = true;
			                    break;
			                }
			            }
					}
		        }
		        return result;
		    }
		}
		/// <summary>
		/// The getter lazily creates the replacements on the resolved mapper; the setter stores
		/// them on this mapper only.
		/// </summary>
		public WordReplacements WordReplacements
		{
            get
            {
				FieldFormatMapper mapper = MapperToUse;
                if (mapper.wordReplacements == null)
                {
                    mapper.wordReplacements = new WordReplacements(mapper, InputFieldIndex);
                }
                return mapper.wordReplacements;
            }
            set
            {
                wordReplacements = value;
            }
        }
		
		public bool IsGlobal
		{
			get
			{
				return isGlobal;	
			}
			set
			{
				isGlobal = value;
			}
		}
		
		/// <summary>
		/// Only a change of type acts. Telephone, FirstName, FullName, Zip, State and Address swap
		/// in their typed field, CustomRegex keeps the existing fields for the regex path, and
		/// every other type drops the fields named after the mapper. Example: going from Zip to
		/// Company removes those fields and adds nothing.
		/// </summary>
		public SpecTypes SpecType
		{
			get
			{
				return specType;
			}
			set
			{
			    if (specType != value)
			    {
					specType = value;
					if (specType == SpecTypes.FullName)
					{
						CreateFullNameSubField();
					}
					else if (specType == SpecTypes.FirstName)
					{
						CreateFirstNameSubField();
					}
					else if (specType == SpecTypes.Zip)
					{
						CreateZipCodeField();
					}
					else if (specType == SpecTypes.State)
					{
						CreateStateField();
					}
					else if (specType == SpecTypes.Address)
					{
						CreateAddressField();
					}
					else if (specType == SpecTypes.Telephone)
					{
						CreatePhoneField();
					}
					else if (specType != SpecTypes.CustomRegex)
					{
						resetTypedFields();
					}
			    }
			}
		}
		
		/// <summary>
		/// A description known to Project.StringDataTypeDeterminator switches the mapper to its own
		/// CustomRegex setup: it copies that entry's steps, refreshes their groups and rebuilds the
		/// regex field. UseParentMapper goes off first so these changes land on this mapper's own
		/// list. An unknown description is stored with no other effect.
		/// </summary>
		public string RegexDescription
		{
			get
			{
				return regexDescription;
			}
			set
			{
				regexDescription = value;
				var item = Project.StringDataTypeDeterminator[regexDescription];
				if (item != null)
				{
					UseParentMapper = false;
					SpecType = SpecTypes.CustomRegex;
					RegexStepList.AssignSteps(item.RegexStepList);
					RegexStepList.RefreshGroups();
					CreateRegExSubField();
				}
			}
		}

		/// <summary>
		/// Rebuilds the typed field for FirstName, FullName, Zip and Address on every assignment,
		/// even when the value is unchanged. Other types are unaffected.
		/// </summary>
		public bool Special
		{
			get
			{
				return special;
			}
			set
			{
				special = value;
				if (SpecType == SpecTypes.FirstName)
				{
					CreateFirstNameSubField();
				}
				else if (SpecType == SpecTypes.FullName)
				{
					CreateFullNameSubField();
				}
				else if (SpecType == SpecTypes.Zip)
				{
					CreateZipCodeField();
				}
				else if (SpecType == SpecTypes.Address)
				{
					CreateAddressField();
				}
			}
		}
		
		/// <summary>
		/// A non-empty list first drops the fields named after the mapper. A regex field is then
		/// built once the list has records.
		/// </summary>
		public RegexStepList RegexStepList
		{
			get
			{
				return regexStepList;
			}
			set
			{
				if (value != null)
				{
					if (value.Count > 0)
					{
						resetTypedFields();
					}
				}
				regexStepList = value;
				if (regexStepList.RecordCount > 0)
				{
					CreateRegExSubField();
				}
			}
		}
		#endregion
		#region IContainer2CoordsMapper Members

		/// <summary>
		/// Grid column indices: 0 is Name and 1 is Format.
		/// </summary>
		public enum EditNames
		{
			Name,
			Format
		}

		/// <summary>
		/// Reads from the resolved mapper's fields. An unknown column gives null, and a bad row
		/// index throws from the list.
		/// </summary>
		public object GetData(int rowIndex, int colIndex)
		{
			object result;
			FormattedField formattedField = this.MapperToUse[rowIndex];
			switch ((EditNames)colIndex)
			{
				case EditNames.Name:
					result = formattedField.Name;
					break;
                case EditNames.Format:
					result = formattedField.Format;
					break;
				default:
					result = null;
					break;
			}
			return result;
		}

		/// <summary>
		/// Writes to the resolved mapper's fields and marks the project unsaved; other columns are
		/// ignored. obj must be a string or null, or the cast throws.
		/// </summary>
		public void SetData(object obj, int rowIndex, int colIndex)
		{
			FormattedField formattedField = this.MapperToUse[rowIndex];
			switch ((EditNames)colIndex)
			{
				case EditNames.Name:
					formattedField.Name = (string)obj;
					Project.Saved = false;
					break;
				case EditNames.Format:
					formattedField.Format = (string)obj;
					Project.Saved = false;
					break;
			}
		}

		public int RecordCount
		{
			get 
			{ 
				return MapperToUse.formattedFields.Count;
			}
		}

		/// <summary>
		/// Equals the number of EditNames members.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return Enum.GetValues(typeof(EditNames)).Length;
			}
		}

		/// <summary>
		/// Header text per column; an unknown index gives an empty string.
		/// </summary>
		public string GetColumnName(int colndex)
		{
			string result;
			switch ((EditNames)colndex)
			{
				case EditNames.Name:
					result = "Name New Column";
					break;
				case EditNames.Format:
					result = "Format";
					break;
				default:
					result = "";
					break;
			}
			return result;
		}
		#endregion
	}
}

/*
 * Models one formatted field of a FieldFormatMapper: its format text, its ordered sub-fields with
 * a lazily built name index, and the last value matched for it. ToTable writes the field as a
 * one-row table tagged with a single-letter type code. FieldFormatMapper.FromTable reads that code
 * back to choose the subclass. The string indexer, RemoveSubField and Clear share the name index,
 * so removals must go through these methods for lookups to stay right.
 */
using System;
using System.Collections.Generic;
using System.Data;
using cymetix.Data.Format;

namespace cymetix.Data.Format
{
	/// <summary>
	/// Internal representation for string field name.
	/// </summary>
	public class FormattedField : CommonField
	{
		#region c-tor
		/// <summary>
		/// Ordered sub-fields; both indexers and the name index refer to positions in this list.
		/// </summary>
		protected System.Collections.Generic.List<SubFormattedField> subFormattedFieldList = new List<SubFormattedField>();

        internal FieldFormatMapper fieldFormatMapper;

        /// <summary>
        /// Leaves format null and the mapper unset.
        /// </summary>
        protected FormattedField()
        {
        }
		
		/// <summary>
		/// Starts with an empty format and a string value type.
		/// </summary>
		public FormattedField(FieldFormatMapper fieldFormatMapper)
            : base(fieldFormatMapper)
		{
			format = "";
            this.fieldFormatMapper = fieldFormatMapper;
            this.Type = typeof(string);
		}
		#endregion
		#region props
		public int Count
		{
			get
			{
                return subFormattedFieldList.Count;
			}
        }
        public CommonField this[int index]
        {
            get
            {
                return subFormattedFieldList[index];
            }
        }
        /// <summary>
        /// Valid when the field has sub-fields or its mapper has any special type set.
        /// </summary>
        public virtual bool IsFormatValid
        {  
            get
            {
                return (Count > 0) || (FieldFormatMapper.SpecType != FieldFormatMapper.SpecTypes.Undefined);
            }
        }
        
        protected string format;
        
        /// <summary>
        /// Maps sub-field names to list positions; an empty map means the index is not built yet.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> subformattedFieldNamesDictionary = new System.Collections.Generic.Dictionary<string, int>();
		
		/// <summary>
		/// The name index is built on first lookup and reset when sub-fields are removed or cleared,
		/// so positions go stale only after sub-fields are added. Duplicate names throw on Add.
		/// </summary>
		public CommonField this[string subFieldName]
        {  
            get
            {
                CommonField searchedSubField = null;
                // An empty list returns null without building the index, and a name not found also
                // gives null.
                if (subFormattedFieldList.Count > 0)
                {
                    int position;
                    if (subformattedFieldNamesDictionary.Count == 0)
                    {
                        for (int i = 0; i < subFormattedFieldList.Count; i++)
                        {
                            CommonField field = subFormattedFieldList[i];
                            subformattedFieldNamesDictionary.Add(field.Name, i);
                        }
                    }
                    if (subformattedFieldNamesDictionary.TryGetValue(subFieldName, out position))
                    {
                        searchedSubField = subFormattedFieldList[position];
                    }
                }
                return searchedSubField;
            }
        }
       
		/// <summary>
		/// Virtual so subclasses can change how the format is read or stored; the base keeps it as
		/// given.
		/// </summary>
		public virtual string Format
		{
			get
			{
				return format;
			}
			set
			{
				format = value;
			}
		}
	
        /// <summary>
        /// Holds the value ProcessAllSubFieldsByPriorities matched for this field in the last
        /// processed row, or an empty string when nothing matched.
        /// </summary>
        private string cachedValue = "";

        public string CachedValue
        {
            get 
            {
                return cachedValue;
            }
            set
            {
                cachedValue = value;
            }
        }

		#endregion
		#region public methods

        /// <summary>
        /// Copies identity and mapper settings only; format, sub-fields and CachedValue stay as
        /// they were.
        /// </summary>
        public virtual void Assign(FormattedField source)
        {
            IsGlobal = source.IsGlobal;
            FieldFormatMapper = source.FieldFormatMapper;
            InputData = source.InputData;
            PredefinedType = source.PredefinedType;
            Name = source.Name;
        }

        #region storage
		
		/// <summary>
		/// Has four string columns. ToTable fills three of them, leaving StringValuesName DBNull
		/// unless an override sets it.
		/// </summary>
		private DataTable createStorageTable()
		{
			DataTable tbl = new DataTable("FieldFormatMapperList");
			            
			DataColumn headAndDataColumn = new DataColumn(FormattedField.StorageFieldNames.FieldType, 
				typeof(string),
				"",
				MappingType.Element);
			
			tbl.Columns.Add(headAndDataColumn);
			
			headAndDataColumn = new DataColumn(FormattedField.StorageFieldNames.Format, 
				typeof(string),
				"",
				MappingType.Element);
			
			tbl.Columns.Add(headAndDataColumn);

            headAndDataColumn = new DataColumn(FormattedField.StorageFieldNames.Name,
                typeof(string),
                "",
                MappingType.Element);

            tbl.Columns.Add(headAndDataColumn);
			
			headAndDataColumn = new DataColumn(FormattedField.StorageFieldNames.StringValuesName, 
				typeof(string),
				"",
				MappingType.Element);
			
			tbl.Columns.Add(headAndDataColumn);

			return tbl;			
		}

        /// <summary>
        /// The first type test that matches decides the code. A field that matches none, such as a
        /// full-name or address field, gets Undefined, which FromTable does not restore.
        /// </summary>
        public virtual DataTable ToTable()
        {
            DataTable tbl = createStorageTable();

            DataRow row = tbl.NewRow();
			string type = FormattedField.FieldType.Undefined;
			if (this is NumericFormattedField)
			{
				type = FormattedField.FieldType.NumericType;
			}
			else if (this is StringFormattedField)
			{
				type = FormattedField.FieldType.StringType;
			}
			else if (this is FirstNameField)
			{
				type = FormattedField.FieldType.FirstNameType;
			}
			else if (this is ZipCodeField)
			{
				type = FormattedField.FieldType.ZipCodeType;
			}
			else if (this is StateField)
			{
				type = FormattedField.FieldType.StateType;
			}
			else if (this is PhoneField)
			{
				type = FormattedField.FieldType.PhoneType;
			}
			else if (this is RegExField)
			{
				type = FormattedField.FieldType.RegExType;
			}
			row[FormattedField.StorageFieldNames.FieldType] = type;
            row[FormattedField.StorageFieldNames.Format] = this.Format;
            row[FormattedField.StorageFieldNames.Name] = this.Name;

            tbl.Rows.Add(row);

            return tbl;
        }
		/// <summary>
		/// Column names shared by ToTable here and by FieldFormatMapper.FromTable.
		/// </summary>
		public class StorageFieldNames
		{
			public static string FieldType
			{
				get
				{
					return "FieldType";
				}
			}

			public static string Format
			{
				get
				{
					return "Format";
				}
			}

            public static string Name
            {
                get
                {
                    return "Name";
                }
            }

			public static string StringValuesName
			{
				get
				{
					return "StringValuesName";
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Single-letter codes stored in the FieldType column. FromTable compares against them, so
		/// changing one leaves saved fields of that kind unreadable.
		/// </summary>
		public class FieldType
		{
			public static string NumericType
			{
				get
				{
					return "N";
				}
			}

			public static string StringType
			{
				get
				{
					return "S";
				}
			}

			public static string FirstNameType
			{
				get
				{
					return "F";
				}
			}

			public static string RegExType
			{
				get
				{
					return "R";
				}
			}

			public static string ZipCodeType
			{
				get
				{
					return "Z";
				}
			}

			public static string StateType
			{
				get
				{
					return "T";
				}
			}

			public static string PhoneType
			{
				get
				{
					return "P";
				}
			}
			
			public static string Undefined
			{
				get
				{
					return "U";
				}
			}
		}

		#endregion

        /// <summary>
        /// Sets Formatted to false on every sub-field without removing any.
        /// </summary>
        public void MarkSubFieldsNonFormatted()
        {
            foreach (var subfield in subFormattedFieldList)
            {
                subfield.Formatted = false;
            }
        }

        /// <summary>
        /// Clears the name index along with the list, so the next name lookup rebuilds it.
        /// </summary>
        public void Clear()
        {
            subFormattedFieldList.Clear();
            subformattedFieldNamesDictionary.Clear();
        }

        /// <summary>
        /// Resets the name index used by the string indexer.
        /// </summary>
        public void RemoveSubField(SubFormattedField subFormattedField)
        {
            // A sub-field not in the list leaves the list as it is, but the index is still reset.
            subFormattedFieldList.Remove(subFormattedField);
            subformattedFieldNamesDictionary.Clear();
        }

	}
}

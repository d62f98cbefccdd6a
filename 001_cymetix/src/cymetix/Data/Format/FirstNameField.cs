/*
 * Adds derived sub-fields to a first-name column: a gender code, only when the mapper is marked
 * Special, and a common-name form. FormatValue returns the raw input value and writes each
 * sub-field through getFormattedValue, which looks the name up in Gender and CommonNames.
 * FullNameField extends this class and overrides getFormattedValue, so this FormatValue loop also
 * drives the full-name sub-fields.
 */
using System;
using cymetix.Parsers;

namespace cymetix.Data.Format
{
	public class FirstNameField : TypedFormatField
	{
		public static string GenderName { get { return "Gender"; } }
		public static string CommonName { get { return "Common Name"; } }

		/// <summary>
		/// Both start at -1. When Special is false, GenderIndex stays -1, which no loop index can
		/// equal, so no gender value is produced.
		/// </summary>
		protected int genderIndex = -1;
		protected int commonNameIndex = -1;

		public FirstNameField(FieldFormatMapper fieldFormatMapper) : base(fieldFormatMapper)
		{
		    if (fieldFormatMapper.Special)
		        GenderIndex = addSubField(fieldFormatMapper,
		            GenderName, typeof (string), FieldFormatMapper.SpecTypes.Gender);

		    CommonNameIndex = addSubField(fieldFormatMapper,
		        CommonName, typeof (string), FieldFormatMapper.SpecTypes.CommonName);
		}

        public int GenderIndex { get { return genderIndex; } set { genderIndex = value; } }
        public int CommonNameIndex { get { return commonNameIndex; } set { commonNameIndex = value; } }

        protected int addSubField(FieldFormatMapper fieldFormatMapper
		    , string subFieldName
		    , Type simpleFieldType
		    , FieldFormatMapper.SpecTypes predefinedType)
		{
			int index = subFormattedFieldList.Count;
			SubFormattedField subFormattedField = new SubFormattedField(fieldFormatMapper, this, index);
		    subFormattedField.PredefinedType = predefinedType;
			subFormattedField.Type = simpleFieldType;
			subFormattedField.Name = subFieldName;
			subFormattedFieldList.Add(subFormattedField);
			return index;
		}

		/// <summary>
		/// Overrides the base so that constructing this field leaves the mapper's UseParentMapper
		/// flag as it was.
		/// </summary>
		public override bool SyncWithCleaner()
		{
		    return false;
		}

        protected virtual object getFormattedValue(int rowIndex, int colIndex, int subIndex)
        {
            // Starts as the raw input value, which a sub-field keeps when the input is null or
            // DBNull, or when subIndex matches neither branch.
            object result = base.getFormattedValue(rowIndex, InputFieldIndex);

            object value = base.getFormattedValue(rowIndex, colIndex);

            if (value != null && value != System.DBNull.Value)
            {
                if (subIndex == GenderIndex)
                {
                    result = Gender.Get((string)value);
                }
                else if (subIndex == CommonNameIndex)
                {
                    string commonName = CommonNames.Get((string)value);
                    // Falls back to the original name when the table has no entry, so a name
                    // absent from CommonNames is copied as-is.
                    result = string.IsNullOrEmpty(commonName) ? value : commonName;
                }
            }

            return result;
        }

        public override object FormatValue(int rowIndex)
        {
            object result = base.getFormattedValue(rowIndex, InputFieldIndex);

            for (int i = 0; i < subFormattedFieldList.Count; i++)
            {
                subFormattedFieldList[i].Value = 
                    getFormattedValue(rowIndex, InputFieldIndex, i);
            }

            return result;
        }
    }
}

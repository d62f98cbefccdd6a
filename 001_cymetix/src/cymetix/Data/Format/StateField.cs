/*
 * Exposes one sub-field, "State Abbr.", holding the abbreviation AddressParser.GetStateAbbrevation
 * returns for the row's state text, or an empty string when there is no input or no abbreviation.
 * FormatValue returns the raw value and refreshes that sub-field, which AddressField reads right
 * after calling it.
 */
using cymetix.Parsers;

namespace cymetix.Data.Format
{
    public class StateField : TypedFormatField
    {
        public StateField(FieldFormatMapper fieldFormatMapper)
            : base(fieldFormatMapper)
        {
            var state = new SubFormattedField(fieldFormatMapper, this, 0)
                            {
                                PredefinedType = FieldFormatMapper.SpecTypes.State,
                                Type = typeof(string),
                                Name = "State Abbr."
                            };

            subFormattedFieldList.Add(state);
        }

        /// <summary>
        /// Returns false without running the base version, so the mapper's UseParentMapper flag is
        /// left alone.
        /// </summary>
        public override bool SyncWithCleaner()
        {
            return false;
        }

        protected virtual object getFormattedValue(int rowIndex, int colIndex, int subIndex)
        {
            object result = "";

            object value = base.getFormattedValue(rowIndex, colIndex);

            if (value != null && value != System.DBNull.Value)
            {
				result = AddressParser.GetStateAbbrevation(value.ToString());
            	// A null lookup result becomes empty, so the sub-field never holds null.
            	if (result == null) result = "";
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

/*
 * Adds one sub-field, "Cleaned phone", holding the input phone with every non-digit removed and,
 * when the mapper is marked Special, dashes inserted. FormatValue returns the raw value and fills
 * the sub-field through getFormattedValue.
 */
using System.Text;

namespace cymetix.Data.Format
{
	public class PhoneField : TypedFormatField
	{
		public PhoneField(FieldFormatMapper fieldFormatMapper) : base(fieldFormatMapper)
		{
			var state = new SubFormattedField(fieldFormatMapper, this, 0)
			            	{
			            		PredefinedType = FieldFormatMapper.SpecTypes.Telephone, 
                                Type = typeof(string),
			            		Name = "Cleaned phone"
			            	};
			subFormattedFieldList.Add(state);
		}

		/// <summary>
		/// Overridden so that building this field does not touch the mapper's UseParentMapper flag.
		/// </summary>
		public override bool SyncWithCleaner()
		{
		    return false;
		}

        protected virtual object getFormattedValue(int rowIndex, int colIndex, int subIndex)
        {
            // A null or DBNull input leaves this raw value as the result.
            object result = base.getFormattedValue(rowIndex, InputFieldIndex);

            object value = base.getFormattedValue(rowIndex, colIndex);

            if (!(value == null || value == System.DBNull.Value))
            {
                string phone = (string)value;
                
                var sb = new StringBuilder();
                for (int i = 0; i < phone.Length; i++)
                {
                    var ch = phone[i];
                    if (char.IsDigit(ch))
                        sb.Append(ch);
                }

                phone = sb.ToString();
                result = phone;

                // Dashes are added only for more than six digits: "(123) 456-7890" becomes
                // "1234567890" and then "123-456-7890", and seven digits "1234567" give
                // "123-456-7". Six or fewer digits stay undashed.
                if (fieldFormatMapper.Special && phone.Length > 6)
                {
                    result = phone.Substring(0, 3) +
                        "-" + phone.Substring(3, 3) + "-" + 
                        phone.Substring(6, phone.Length - 6);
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
